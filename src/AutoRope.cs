/*
 * Switches which house object is shown as this carrier enters tagged zones. Entering
 * "IslandAutoHouse" shows shipAutoHouse at once and hides ropeHouse one second later, while
 * "ShipAutoHouse" swaps them back at once.
 */
using UnityEngine;
using System.Collections;

public class AutoRope : MonoBehaviour {

    public GameObject ropeHouse;
    public GameObject shipAutoHouse;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "IslandAutoHouse")
        {
            StartCoroutine(waitHideRopeHouse());
            shipAutoHouse.SetActive(true);
        }

        if(other.tag == "ShipAutoHouse")
        {
            ropeHouse.SetActive(true);
            shipAutoHouse.SetActive(false);
        }
    }

    IEnumerator waitHideRopeHouse()
    {
        yield return new WaitForSeconds(1.0f);
        ropeHouse.SetActive(false);
    }
    IEnumerator waitShowRopeHouse()
    {
        yield return new WaitForSeconds(0.5f);
        ropeHouse.SetActive(true);
        shipAutoHouse.SetActive(false);
    }
}
