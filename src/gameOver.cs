/*
 * Calls GameManager.GameOver when a vehicleBody-tagged collider enters this trigger.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "vehicleBody")
        {
        FindObjectOfType<GameManager>().GameOver();
        }
    }
}
