/*
 * Measures how much of the level's stone the roller has flattened. Start counts Stone-tagged
 * objects as the total; each stone touched is retagged, squashed, shrunk and destroyed, and the
 * done fraction drives the percentage text and fill bar.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class RoadRoller : MonoBehaviour
{

    public Text workPercentValue;

    public Image workPercentFillImg;

    float p;
    float total;
    float remaining;

    void Start()
    {
        total = GameObject.FindGameObjectsWithTag("Stone").Length;
        remaining = 0f;
        FillBar(0f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Stone")
        {
            // Retagging and disabling its collider stop the same stone being counted twice.
            other.tag = "Untagged";
            other.GetComponent<MeshCollider>().enabled = false;
            other.transform.DOScaleY(0.1f, 2f).OnComplete(() =>
            {
                other.transform.DOScale(Vector3.zero, 0.1f).OnComplete(() =>
                {
                    Destroy(other.gameObject);
                });
            });
            remaining++;
            // With 40 stones the tenth gives 0.25, shown as 25.00%.
            p = remaining / total;
            FillBar(p);
        }
    }


    void FillBar(float newValue)
    {

        workPercentValue.text = (newValue * 100f).ToString("F2")+"%";
        workPercentFillImg.DOFillAmount(newValue, 1f);

        if (newValue >= 0.99f)
        {
            FindObjectOfType<GameManager>().LevelComplete();
        }

    }

}
