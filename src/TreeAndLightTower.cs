/*
 * Turns a marked spot into a tree on level 7 or a light pole on level 8 when a crane arrives.
 * Start hides both finished objects, children 0 and 1. On a crane's entry, the crane's matching
 * load child is hidden, this spot's mesh and collider switch off, a one-second particle burst
 * plays and the finished object appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class TreeAndLightTower : MonoBehaviour
{
    GameObject tree, lightPole;
    public GameObject particleOfTree, partcleOfLightPole;
    MeshRenderer meshOfTree;
    /// <summary>
    /// When set, a Crane conversion on this spot reports the mission done; auto crane conversions
    /// never do.
    /// </summary>
    public bool callMissionDone;
	void Start ()
    {
        tree = transform.GetChild(0).gameObject;
        lightPole = transform.GetChild(1).gameObject;
        tree.SetActive(false);
        lightPole.SetActive(false);
    }
    /// <summary>
    /// Jumps the object to local (0, 1, 1) in 25 hops over three seconds and reschedules itself
    /// after five, leaving two seconds between jumps.
    /// </summary>
    void ShakeMe()
    {
        transform.DOLocalJump(new Vector3(0f,1f,1f), 5f, 25, 3f, false);
        Invoke("ShakeMe", 5f);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "AutoCranes")
        {
            // An auto crane converts the spot even if it carries nothing; it only clears its load
            // when one is shown: child 0 for a tree in level 7, child 1 for a light pole in level 8.
            if (Preferences.Instance.Level == 7)
            {
                if (other.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    other.transform.GetChild(0).gameObject.SetActive(false);
                }
                GetComponent<MeshRenderer>().enabled = false;
                // Switching off the collider keeps a second crane from converting the same spot
                // again.
                GetComponent<CapsuleCollider>().enabled = false;

                GameObject temp = Instantiate(particleOfTree, transform.position, Quaternion.identity);
                Destroy(temp, 1f);
                tree.SetActive(true);
            }

            // Levels 7 and 8 are checked separately, so on any other level the crane passes
            // through unchanged.
            if (Preferences.Instance.Level == 8)
            {
                if (other.transform.GetChild(1).gameObject.activeInHierarchy)
                {
                    other.transform.GetChild(1).gameObject.SetActive(false);
                }
                GetComponent<MeshRenderer>().enabled = false;
                GetComponent<CapsuleCollider>().enabled = false;

                GameObject temp = Instantiate(partcleOfLightPole, transform.position, Quaternion.identity);
                Destroy(temp, 1f);
                lightPole.SetActive(true);
            }
        }


        // Unlike the auto crane path, a Crane changes nothing unless its load child is active.
        if (other.tag == "Crane")
        {
            if (Preferences.Instance.Level == 7)
            {
                if (other.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    other.transform.GetChild(0).gameObject.SetActive(false);
                    GetComponent<MeshRenderer>().enabled = false;
                    GetComponent<CapsuleCollider>().enabled = false;

                    GameObject temp = Instantiate(particleOfTree, transform.position, Quaternion.identity);
                    Destroy(temp, 1f);
                    tree.SetActive(true);
                    if (callMissionDone)
                    {
                        FindObjectOfType<MissionAI>().MissionDone();
                    }
                }
            }

            if (Preferences.Instance.Level == 8)
            {
                if (other.transform.GetChild(1).gameObject.activeInHierarchy)
                {
                    other.transform.GetChild(1).gameObject.SetActive(false);
                    GetComponent<MeshRenderer>().enabled = false;
                    GetComponent<CapsuleCollider>().enabled = false;

                    GameObject temp = Instantiate(partcleOfLightPole, transform.position, Quaternion.identity);
                    Destroy(temp, 1f);
                    lightPole.SetActive(true);

                    if (callMissionDone)
                    {
                        FindObjectOfType<MissionAI>().MissionDone();
                    }
                }
            }
        }

    }
    /// <summary>
    /// Polls every two seconds without end: when the found AutoCranes object is inactive and this
    /// spot carries the Untagged tag, it hides this spot's mesh and shows the tree.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        if (!GameObject.FindGameObjectWithTag("AutoCranes").activeInHierarchy && CompareTag("Untagged"))
        {
            GetComponent<MeshRenderer>().enabled = false;
            tree.SetActive(true);
        }

        StartCoroutine(wait());
    }
}
