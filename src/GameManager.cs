/*
 * Owns the level's UI panels and its end-of-level flow. Start restores normal time and sound and
 * fades out the wait panel. LevelComplete and GameOver each run at most once and shut each other
 * out through isCompleted and isOver, then show their panel after a short wait. The buttons pause,
 * resume, replay, go to the menu, or raise Preferences.Instance.Level before loading LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public GameObject pnLevelComplete;
    public GameObject pnGamePlay;
    public GameObject pnGamePlay1;
    public GameObject pnGameOver;
    public GameObject pnPause;
    public GameObject nextButton;
    public GameObject pnPleaseWait;
    public LevelManager levelManager;
    bool isCompleted;
    bool isOver;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;

        pnPleaseWait.SetActive(true);
        // The third argument ignores time scale, so the fade takes 1.5 real seconds even while
        // time is slowed.
        pnPleaseWait.GetComponent<Image>().CrossFadeAlpha(0f, 1.50f, true);

        if (!levelManager)
        {
            levelManager = FindObjectOfType<LevelManager>();
        }

    }

    void Awake()
    {
        ZalrefenSdk.Instance.ShowSequence(0);
        ZalrefenSdk.Instance.HideBanner();
    }

    public void btn_Next()
    {
        // Level is capped at Levels.Length: with 5 levels, Level 5 stays 5 and the same level
        // loads again.
        if (Preferences.Instance.Level < levelManager.Levels.Length)
        {
            Preferences.Instance.Level++;

          
        }
        pnPleaseWait.SetActive(true);
        SceneManager.LoadScene("LoadingScene");

    }

    public void btn_MainMenu()
    {
        Time.timeScale = 1.0f;

        StartCoroutine(lateMenuGo());
    }

    IEnumerator lateMenuGo()
    {
        pnPleaseWait.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("MainMenu");
    }

    public void btn_Replay()
    {
        pnPleaseWait.SetActive(true);
        SceneManager.LoadScene("LoadingScene");
    }

    public void btn_pause()
    {
        Time.timeScale = 0;

        pnGamePlay.SetActive(false);
        pnGamePlay1.SetActive(false);
        pnPause.SetActive(true);

        ZalrefenSdk.Instance.ShowSequence(1);
    }


    public void btn_resume()
    {
        Time.timeScale = 1;
        pnGamePlay.SetActive(true);
        pnGamePlay1.SetActive(true);
        pnPause.SetActive(false);

        if (!MissionAI.isCarControlsActive)
        {
             FindObjectOfType<MissionAI>().rcc_ControlButtons.SetActive(false);
        }



        ZalrefenSdk.Instance.HideBanner();
    }


    public void btn_moreFun()
    {
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());

    }

    public void GameOver()
    {
        // The first call sets isOver and later calls return. A call after LevelComplete still sets
        // the flag but shows nothing.
        if (!isOver)
        {
            isOver = true;
        }
        else return;

        Debug.Log("Game Over Fun");

        if (isCompleted)
        {
            return;
        }

        
        StartCoroutine(waitGameOver());
    }

    public void LevelComplete()
    {
        if (!isCompleted)
        {
            isCompleted = true;
        }
        else return;

        Debug.Log("Level Complete Fun");

        if (isOver)
        {
            return;
        }
        // Game time slows to 0.3. The 0.1 second wait in waitLevelComplete is in scaled time, so
        // it lasts about a third of a second in real time.
        Time.timeScale = 0.3f;
        StartCoroutine(waitLevelComplete());
    }

    IEnumerator waitLevelComplete()
    {
        Debug.Log("Level Complete");

        // The next level unlocks only when the player has finished the highest unlocked level, up
        // to Levels.Length. For example, Level 3 with LevelUnlock 3 raises it to 4, while
        // replaying level 2 leaves it unchanged.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < levelManager.Levels.Length)
        {
            Preferences.Instance.LevelUnlock++;
        }
        pnGamePlay.SetActive(false);
        pnGamePlay1.SetActive(false);
        pnLevelComplete.SetActive(true);

        // On the last level the Next button is hidden, which matches the cap in btn_Next.
        if (Preferences.Instance.Level >= levelManager.Levels.Length)
        {
            nextButton.SetActive(false);
        }

        yield return new WaitForSeconds(0.1f);
        ZalrefenSdk.Instance.ShowSequence(1);

        AudioListener.pause = true;
    }
    IEnumerator waitGameOver()
    {
        pnGameOver.SetActive(true);
        pnGamePlay.SetActive(false);
        pnGamePlay1.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        ZalrefenSdk.Instance.ShowSequence(1);
    }

    public void SkipMission()
    {
        // Skipping counts as a full completion, unlock included.
        LevelComplete();
    }

}
