using UnityEngine;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// One object a level, holding that level's MissionAI and props.
    /// </summary>
    public GameObject[] Levels;
    public TypeWriter typeWriter;

    void Start()
    {
        // Only the level being played is active.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(i == Preferences.Instance.Level - 1);
        }
    }

    /// <summary>
    /// Types the briefing out on a cleared text; a newer briefing stops the one still typing.
    /// </summary>
    public void MissionBrf(string t)
    {
        typeWriter.StopAllCoroutines();
        typeWriter.printText.text = "";
        typeWriter.TextType(t);
    }
}
