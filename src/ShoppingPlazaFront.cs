/*
 * Start saves child 0's scale and shrinks it to zero. When a Front-tagged piece enters, the
 * placeholder hides, HookPick's pick state and held object are reset, the piece shrinks away, and
 * child 0 regrows over three seconds before the mission is reported done.
 */
using UnityEngine;
using DG.Tweening;
public class ShoppingPlazaFront : MonoBehaviour
{
    Vector3 size;
    void Start ()
    {
        size = transform.GetChild(0).localScale;
        transform.GetChild(0).DOScale(Vector3.zero, 0.1f);
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Front")
        {
            other.tag = "Untagged";
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;

            HookPick.once = true;
            HookPick.picked = false;
            FindObjectOfType<HookPick>().temp = null;
            other.transform.DOScale(Vector3.zero, 1f).OnComplete(()=>
            {
                Destroy(other.gameObject);
            });


            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).DOScale(size, 3f).OnComplete(()=>
            {
                FindObjectOfType<MissionAI>().MissionDone();
            });

        }
    }
}
