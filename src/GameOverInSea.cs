/*
 * Ends the game through GameManager.GameOver when a collider tagged Car enters this trigger.
 */
using UnityEngine;

public class GameOverInSea : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Car")
        {
        FindObjectOfType<GameManager>().GameOver();
        }
    }
}
