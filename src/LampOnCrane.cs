/*
 * Hands a lamp to a Crane or AutoCranes collider. If that collider's second child is inactive, it
 * is switched on and this lamp hides itself; otherwise nothing changes.
 */
using UnityEngine;

public class LampOnCrane : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Crane" || other.tag == "AutoCranes")
        {
            if(other.transform.GetChild(1).gameObject.activeInHierarchy)
            {
                return;
            }
            else
            {
                other.transform.GetChild(1).gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
}
