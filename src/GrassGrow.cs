/*
 * Tracks grass coverage. Each Grass-tagged trigger touched is retagged, loses its collider and
 * takes the grown material, and then the count and UI bar advance. From 60% on, each further patch
 * reports the mission done.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GrassGrow : MonoBehaviour
{
    float p;
    float total;
    float remaining;

    public Text workPercentValue;
    public Image workPercentFillImg;

    public Material grassMat;


	void Awake () {

        total = GameObject.FindGameObjectsWithTag("Grass").Length;
        print("total objects" + total);
        remaining = 0;
    }

    void Start()
    {
               // Counts once at start, so the bar never opens at zero: with 10 Grass objects it
               // shows 10.0%.
               FillBar();
     }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.tag == "Grass")
        {
            // Retagging and turning the collider off keep a patch from counting twice.
            Other.tag = "Untagged";
            Other.GetComponent<BoxCollider>().enabled = false;
            Other.GetComponent<MeshRenderer>().material = grassMat;
            FillBar();
        }
    }

    public void FillBar()
    {
        remaining++;
        p = remaining / total;

        workPercentValue.text = (p * 100).ToString("F1")+"%";
        workPercentFillImg.DOFillAmount(p, 1f);

        if (p >=0.6f)
        {
            FindObjectOfType<MissionAI>().MissionDone();
        }
    }
}
