/*
 * Raises or lowers a lift platform when a "Lifter" collider enters. Player car control is turned
 * off for the eight-second linear move and turned back on when the move finishes. frontUp and
 * frontDown act as mode flags: Start picks up-mode, MoveUp clears frontUp, and MoveDown clears
 * both.
 */
using UnityEngine;
using DG.Tweening;

public class AutoLift : MonoBehaviour
{

    public GameObject forkLifter;
    public GameObject frontUp;
    public GameObject frontDown;
    public GameObject baseLifter;
    // Use this for initialization
    void Start()
    {
        frontUp.SetActive(true);
        frontDown.SetActive(false);
    }
    void MoveUp()
    {
        // The target local Y values are absolute heights, not offsets, so repeated calls end at
        // the same height.
        baseLifter.transform.DOLocalMoveY(0.06349f, 8.0f).SetEase(Ease.Linear).OnComplete(() =>
             {
                 GameObject.FindGameObjectWithTag("MainPlayer").gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
                 frontUp.SetActive(false);
             });
    }

    void MoveDown()
    {
        baseLifter.transform.DOLocalMoveY(0.05316f, 8.0f).SetEase(Ease.Linear).OnComplete(() =>
             {
                 GameObject.FindGameObjectWithTag("MainPlayer").gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
                 frontUp.SetActive(false);
                 frontDown.SetActive(false);
             });
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Lifter")
        {
            GameObject.FindGameObjectWithTag("MainPlayer").gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
            if (frontUp.activeInHierarchy)
            {
                MoveUp();
            }
            if (frontDown.activeInHierarchy)
            {
                MoveDown();
            }
        }
    }
}
