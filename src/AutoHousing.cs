/*
 * Hides both child houses on Start and then reveals them as play goes on. The structure (child 0)
 * appears on a "Rope" trigger or two seconds in on level 4, and the finished house (child 1)
 * appears on a "Paint" trigger, each with its own particle burst. The children are found by index,
 * so their order in the hierarchy matters.
 */
using UnityEngine;
using DG.Tweening;

public class AutoHousing : MonoBehaviour {

    GameObject houseStructure;
    GameObject completeHouse;
    public GameObject particle;
    public GameObject paintParticle;
    MeshRenderer structure;
    MeshRenderer complete;

    // Use this for initialization
    void Start () {
        houseStructure = transform.GetChild(0).gameObject;
        completeHouse = transform.GetChild(1).gameObject;

        structure = houseStructure.GetComponent<MeshRenderer>();
        complete = completeHouse.GetComponent<MeshRenderer>();

        houseStructure.SetActive(false);
        completeHouse.SetActive(false);

        Invoke("LateStart",2.0f);
	}

    void LateStart()
    {
        // Only level 4 shows the structure without the rope trigger; on other levels it waits for
        // the trigger.
        if(Preferences.Instance.Level == 4)
        {
            houseStructure.SetActive(true);
        }
        else
        {
            return;
        }
    }
	
	void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Rope")
        {      
            Instantiate(particle,transform.position,Quaternion.identity);
            houseStructure.SetActive(true);
        }

        if(other.tag == "Paint")
        {
            Instantiate(paintParticle, transform.position, Quaternion.identity);
            completeHouse.SetActive(true);
        }
    }
}
