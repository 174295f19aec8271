/*
 * Holds three small scene behaviours: a keeper that lets the first instance survive scene loads
 * and destroys later ones, a briefing panel opened at start with the current level's mission text,
 * and a splash screen that calls LevelSelection.startDialog and loads MainMenu after three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class DontDestroyOnLoad : MonoBehaviour
{
    private static bool created = false;

    void Awake()
    {
        Debug.Log("Dont destroy : " + gameObject.name);
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}

public class MissionUI : MonoBehaviour
{
    public Text txtMission;
    public GameObject panelMission;
    public string[] missions;

    void Start()
    {
        panelMission.SetActive(true);
        // Level numbers start at 1, so level 1 reads missions[0].
        txtMission.text = missions[Preferences.Instance.Level - 1];
    }
    public void btnCloseBriefing()
    {
        panelMission.SetActive(false);
    }
    public void btnOpenBriefing()
    {
        panelMission.SetActive(true);
    }
}
public class SplashScene : MonoBehaviour
{
    void Start()
    {
        LevelSelection.startDialog();
        StartCoroutine(lateStart());

    }

    IEnumerator lateStart()
    {
        yield return new WaitForSeconds(3f);
        Application.LoadLevel("MainMenu");
    }
}
