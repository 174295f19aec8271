/*
 * Hides the assigned cube animation object when a collider tagged Hook or PillerFork enters this
 * trigger.
 */
using UnityEngine;

public class HideCubeAnim : MonoBehaviour {

    public GameObject cubeAnimation;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Hook")
        {
            cubeAnimation.SetActive(false);
        }

        if (other.tag == "PillerFork")
        {
            cubeAnimation.SetActive(false);
        }
    }
}
