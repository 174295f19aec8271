using UnityEngine;

/// <summary>
/// The concrete mixer's parking spot. The mixer is held here until CementMixer has unloaded.
/// </summary>
public class MixerParking : MonoBehaviour
{
    public GameObject mixerUnloadButton;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "vehicleBody")
        {
            GameObject.FindGameObjectWithTag("MainPlayer").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            mixerUnloadButton.SetActive(true);
            FindObjectOfType<MissionAI>().MissionDone();
        }
    }
}
