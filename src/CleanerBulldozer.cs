/*
 * Clears the trees this blade touches. Each "Tree" is untagged and its collider disabled so it
 * counts only once. It then shrinks to zero over one second under a pile particle, which is
 * removed when the shrink ends, and the level's progress bar advances through FillBar.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CleanerBulldozer : MonoBehaviour {

    public Text workPercentValue;
    public Image workPercentFillImg;
    public Level1AI levelAI;
    float p;
    float total;
    float remaining;
    Vector3 scalling;
    public GameObject particleOfPile;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Tree")
        {
            other.tag = "Untagged";
            other.GetComponent<BoxCollider>().enabled = false;
            GameObject temp = Instantiate(particleOfPile, other.transform.position, Quaternion.identity);
            other.transform.DOScale(Vector3.zero,1f).SetEase(Ease.Linear).OnComplete(()=> {Destroy(temp); });
            levelAI.FillBar();
        }
    }
}
