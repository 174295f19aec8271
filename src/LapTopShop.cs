/*
 * Builds a shop piece by piece. Start hides every child and records the CamTarget position. Each
 * MakingShop call flies the next child from there into its authored place. Once all are shown, the
 * next call completes the level.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LapTopShop : MonoBehaviour {

    public GameObject prtcl;
    public GameObject prtcl1;
    public GameObject prtcl2;

    Vector3 initPos;
    Vector3 finalPos;

    Vector3 finalSize;

    Vector3 startSize = new Vector3(10f, 10f, 10f);

    int total;
    int current;

    void Start()
    {
        current = 0;
        total = transform.childCount;
        // Each piece starts at the CamTarget's world position.
        initPos = GameObject.FindGameObjectWithTag("CamTarget").transform.position;
        for (int i = 0; i < total; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void MakingShop(GameObject btn)
    {
        // With three children, calls one to three reveal them and the fourth calls LevelComplete.
        if(current >= total)
        {
            FindObjectOfType<GameManager>().LevelComplete();
        }
        else
        {

            // Stays disabled until the scale tween finishes, so clicks cannot start two pieces at
            // once.
            btn.GetComponent<Button>().enabled = false;

            // Read before the child is moved, so these hold its authored local scale and position.
            finalSize = transform.GetChild(current).localScale;
            finalPos = transform.GetChild(current).localPosition;

            transform.GetChild(current).position = initPos;
            transform.GetChild(current).gameObject.SetActive(true);
            transform.GetChild(current).DOScale(startSize, 0f);

            transform.GetChild(current).gameObject.SetActive(true);
            transform.GetChild(current).DOLocalMove(finalPos, 0.5f).SetEase(Ease.InFlash);
            transform.GetChild(current).DOScale(finalSize, 0.5f).SetEase(Ease.InFlash).OnComplete(() => { btn.GetComponent<Button>().enabled = true; });

            current++;
        }
    }

}
