/*
 * Holding B turns on the throwing pipe. Each unparented "roadMat" object that enters is destroyed
 * and counted, and the second one completes the level.
 */
using UnityEngine;

public class ConcreteMixer : MonoBehaviour {

    int count;
    public GameObject throwingPipe;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "roadMat" && other.transform.parent == null)
        {
            Destroy(other.gameObject);
            count++;

            // Objects after the second call LevelComplete again, which GameManager ignores once
            // the level is completed.
            if(count >= 2)
            {
                FindObjectOfType<GameManager>().LevelComplete();
            }
        }
    }

    void UnloadMixer()
    {
        throwingPipe.SetActive(true);
    }
    void FixedUpdate()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.B))
        {
            UnloadMixer();
        }
    }
}
