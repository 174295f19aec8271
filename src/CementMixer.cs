/*
 * Pressing U unloads the mixer. It hides the unload button and turns on the thrower and its
 * collider, and eight seconds later turns them off, frees the player's rigidbody constraints and
 * reports MissionDone. The once flag blocks repeat presses until that callback sets it again.
 */
using UnityEngine;
using DG.Tweening;

public class CementMixer : MonoBehaviour {

    public Transform mixer;
    public GameObject thrower;
    Vector3 angle;
    bool once = true;

	// Use this for initialization
	void Start () {
        angle = mixer.localEulerAngles;
	}

    void OnTriggerEnter(Collider other)
    {

    }

    void UnLoadMixer()
    {
        once = false;
        FindObjectOfType<MixerParking>().mixerUnloadButton.SetActive(false);
        thrower.SetActive(true);
        thrower.GetComponent<CapsuleCollider>().enabled = true;
        // Tweening the scale to its current value changes nothing, so this acts only as an
        // eight-second timer with a completion callback.
        transform.DOScale(transform.localScale, 8.0f).OnComplete(()=> 
        {
            thrower.SetActive(false);
            GameObject.FindGameObjectWithTag("MainPlayer").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            thrower.GetComponent<CapsuleCollider>().enabled = false;
            FindObjectOfType<MissionAI>().MissionDone();
            once = true;
        });
    }
    void FixedUpdate()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.U) && once)
        {
            UnLoadMixer();
        }
    }
}
