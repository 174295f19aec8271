/*
 * Moves a house from a ship to an island by toggling objects. Touching a ShipHouse hides its child
 * 1 and shows this object's child 0; touching an IslandHouse while that child shows hides it,
 * swaps the island mesh for its child 0, untags it, sets the static houseplaced flag StoppingWall
 * waits on, and reports the mission done.
 */
using UnityEngine;

public class RopeTrigger : MonoBehaviour
{
    GameObject shipHouse, islandHouse;
    Vector3 scaleOfHouse;
    [HideInInspector]
    public static bool houseplaced;
    void Start()
    {
        scaleOfHouse = transform.GetChild(0).localScale;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ShipHouse")
        {
            shipHouse = other.gameObject;
            shipHouse.transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if (other.tag == "IslandHouse")
        {
            if (transform.GetChild(0).gameObject.activeInHierarchy)
            {
                print("Triggered with Island House");
                houseplaced = true;
                islandHouse = other.gameObject;
                transform.GetChild(0).gameObject.SetActive(false);
                islandHouse.GetComponent<MeshRenderer>().enabled = false;
                islandHouse.transform.GetChild(0).gameObject.SetActive(true);
                islandHouse.tag = "Untagged";
                FindObjectOfType<MissionAI>().MissionDone();
            }
        }
    }
    void FixedUpdate()
    {
        // Forces child 0 back to its starting scale every physics step.
        transform.GetChild(0).localScale = scaleOfHouse;
        
    }
}
