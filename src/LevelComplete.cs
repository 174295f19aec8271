/*
 * Pulses this object's scale in two back-to-back punches, restarting every five seconds. It
 * completes the level when a Cement-tagged collider enters its trigger.
 */
using UnityEngine;
using DG.Tweening;

public class LevelComplete : MonoBehaviour {

    
	void Start () {

        Punching();
	}

    void Punching()
    {
        transform.DOPunchScale(new Vector3(0.002941437f, 0.002941436f, 0.002941436f), 2f, 5, 0.5f).OnComplete(()=> { transform.DOPunchScale(new Vector3(0.002741437f, 0.002741436f, 0.002741436f), 2f, 5, 0.5f);});
        Invoke("Punching", 5f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Cement")
            FindObjectOfType<GameManager>().LevelComplete();
    }
}
