/*
 * Starts with the water particles hidden and the pivot's box collider off; WateringP turns both
 * on.
 */
using UnityEngine;

public class watering : MonoBehaviour {


    public GameObject waterParticles;
    public GameObject pivot;

    public GameObject wateringBtn;

    int count;

	// Use this for initialization
	void Start () {

        waterParticles.SetActive(false);
        pivot.GetComponent<BoxCollider>().enabled = false;
        count = 2;

	}
	
	

    public void WateringP()
    {
        waterParticles.SetActive(true);
        pivot.GetComponent<BoxCollider>().enabled = true;
    }
}
