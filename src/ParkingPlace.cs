/*
 * When a collider tagged "vehicleBody" enters, waits a quarter second, then freezes the nearest
 * Rigidbody up its hierarchy and reports completion to MissionAI.
 */
using UnityEngine;
using System.Collections;

public class ParkingPlace : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "vehicleBody")
        {
            // Each entry starts its own coroutine, so every entry leads to a separate MissionDone
            // call.
            StartCoroutine(waitComplete(other.gameObject));
        }
    }

    IEnumerator waitComplete(GameObject t)
    {
        yield return new WaitForSeconds(0.25f);
        t.GetComponentInParent<Rigidbody>().useGravity = false;
        t.GetComponentInParent<Rigidbody>().isKinematic = true;

        t.GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        FindObjectOfType<MissionAI>().MissionDone();
    }
}
