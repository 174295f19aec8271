/*
 * Sets off the bomb particle when a "vehicleBody" collides, then calls GameManager.GameOver after
 * 1.5 seconds. The bomb is destroyed only at 2 seconds, so the coroutine on it finishes first.
 */
using UnityEngine;
using System.Collections;

public class BombBlast : MonoBehaviour {

    public GameObject bombParticle;

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "vehicleBody")
        {
            bombParticle.SetActive(true);
            Destroy(gameObject,2.0f);
            StartCoroutine(WaitOver());
        }
    }

    IEnumerator WaitOver()
    {
        yield return new WaitForSeconds(1.5f);
        FindObjectOfType<GameManager>().GameOver();
    }
}
