/*
 * Drives a progress bar from a count of Tree-tagged objects. The shown percent is scaled by 1.35,
 * and the level completes once the raw ratio reaches 0.6.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level1AI : MonoBehaviour
{

    float p;
    float total;
    float remaining;

    public Text workPercentValue;
    public Image workPercentFillImg;

    public GameObject completeWork;

    bool timerEnded;

    void Start()
    {
        // Starts at one, so the first FillBar call makes the count two.
        remaining = 1f;
        timerEnded = false;
        Invoke("Timer", 5f);
    }

    void Awake()
    {

        total = GameObject.FindGameObjectsWithTag("Tree").Length;
        print("total objects" + total);
    }

    public void FillBar()
    {
        remaining++;
        p = remaining / total;


        // With 20 trees and remaining at 12, p is 0.6 and the label reads 81.0%.
        workPercentValue.text = ((p*100) * 1.35f).ToString("F1") + "%";
        print("....... Percent"+((p * 100) * 1.35f));

        workPercentFillImg.DOFillAmount(p*1.35f, 1f);

        if (p >= 0.6f)
        {
            if (timerEnded)
            {
                workPercentValue.text = "100%";
                workPercentFillImg.DOFillAmount(1f, 0.1f);
                completeWork.transform.DOScale(Vector3.zero, 0.1f);

            }

            FindObjectOfType<GameManager>().LevelComplete();
        }
    }

    void Timer()
    {
        timerEnded = true;
    }
}
