/*
 * Lets a hook grab the first object whose tag is listed in tagsToBePicked. It reports the mission
 * done, hides the object's first child and swaps the hand hints. After that, FixedUpdate drags the
 * object to the hook.
 */
using UnityEngine;


public class HookPick : MonoBehaviour
{
    /// <summary>
    /// Static, so one pick blocks every HookPick in the scene until a Start resets it.
    /// </summary>
    public static bool picked;

    public GameObject pickHand;
    public GameObject DropHand;

    public string[] tagsToBePicked;

    public Transform temp;

    void Start()
    {
        once = true;
        picked = false;
    }

    /// <summary>
    /// Also shared by all hooks; clearing it on a pick starts the pinning in FixedUpdate.
    /// </summary>
    public static bool once = true;

    void OnTriggerEnter(Collider Other)
    {
        foreach (var item in tagsToBePicked)
        {
            if (Other.tag == item && !picked)
            {
                once = false;
                picked = true;

                temp = Other.transform;

                FindObjectOfType<MissionAI>().MissionDone();

                if (temp.childCount > 0)
                {
                    temp.GetChild(0).gameObject.SetActive(false);
                }

                if (pickHand != null)
                {
                    pickHand.SetActive(false);
                }
                if (DropHand != null)
                {
                    DropHand.SetActive(true);
                }
                break;
            }
        }

    }

    void FixedUpdate()
    {
        if (!once && temp)
        {
            // After a pick, the hook that picked pins its object to itself every physics step.
            temp.position = transform.position;
        }
    }
}
