/*
 * Hands this tree to a Crane or AutoCranes object by showing its child 0 and hiding this one; a
 * crane already carrying one is ignored.
 */
using UnityEngine;

public class TreeOnCrane : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Crane" || other.tag == "AutoCranes")
        {
            if (other.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                return;
            }
            else
            {
                other.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
}
