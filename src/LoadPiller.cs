/*
 * On the first PickAble entry, hides that object, shows temp, reports the mission done and turns
 * this trigger's box collider off four seconds later.
 */
using UnityEngine;

public class LoadPiller : MonoBehaviour
{
    public GameObject temp;

    bool once = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PickAble" && once)
        {
            once = false;
            other.gameObject.SetActive(false);
            temp.SetActive(true);
            Invoke("DisableCollider", 4f);
            FindObjectOfType<MissionAI>().MissionDone();
        }
    }

    void DisableCollider()
    {
        transform.GetComponent<BoxCollider>().enabled = false;
    }
}
