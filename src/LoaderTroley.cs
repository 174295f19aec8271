/*
 * Drives a truck-unloading sequence. When the vehicle enters a trigger tagged "unLoad", its
 * Rigidbody is frozen and heavily damped. DOTween then tilts the troley and its gate, shrinks or
 * grows the carried load while growing the pile at the unload place, and finally restores the
 * troley, frees the vehicle and, in some steps, reports level completion. OnTriggerEnter stores
 * the unload place and its first child before calling Troley, which needs both. The private count
 * picks which variant runs and goes 1, 2, 3, then stays at 3.
 */
using UnityEngine;
using DG.Tweening;

public class LoaderTroley : MonoBehaviour {

	public GameObject troley;
	public GameObject troleyGate;
	public GameObject roadParticles;
	public GameObject roadMaterial;
	private GameObject roadMaterialAtUnload;
	private GameObject tempUnloadPlace;
	public GameObject vehicle;
	/// <summary>
	/// Step selector for Troley. Start sets it to 1, so the first unload runs case 1.
	/// </summary>
	private int count;



	void Start () {
		roadParticles.SetActive (false);
		count = 1;
	}


	/// <summary>
	/// Each case starts both 5-second tilt tweens at once. Only the gate's completion starts the
	/// unload, where the load tween runs 8 seconds and the pile tween 3 seconds, so the 3-second
	/// callback finishes the cycle while the load is still changing.
	/// </summary>
	void Troley(){
		switch(count){
		case 1:
			count =2;
				troley.transform.DOLocalRotate(new Vector3(0,90,-30),5,RotateMode.Fast);
				troleyGate.transform.DOLocalRotate (new Vector3(30,0,0),5, RotateMode.Fast).OnComplete(delegate() {
					roadParticles.SetActive (true);
					roadMaterial.transform.DOScale (Vector3.zero, 8f).OnComplete(delegate() {
						roadParticles.SetActive (false);

					});
					roadMaterialAtUnload.transform.DOScale (new Vector3(0.4f,0.8f,0.4f), 3f).OnComplete(delegate() {
						roadParticles.SetActive (false);
						roadMaterial.SetActive (true);
						troley.transform.DOLocalRotate (new Vector3 (0, 90, 0), 5, RotateMode.Fast);
						troleyGate.transform.DOLocalRotate (new Vector3 (1, 0, 0), 5, RotateMode.Fast);

						vehicle.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
						vehicle.GetComponent<Rigidbody> ().drag = 0.15f;
						FindObjectOfType<GameManager> ().LevelComplete ();
					});
				});
			// Runs right after the tweens are queued, not when they finish, so this unload place
			// stops raising OnTriggerEnter at once.
			tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			break;
		case 2:
			count = 3;
			troley.transform.DOLocalRotate(new Vector3(0,90,-30),5,RotateMode.Fast);
			troleyGate.transform.DOLocalRotate (new Vector3(30,0,0),5, RotateMode.Fast).OnComplete(delegate() {
				roadParticles.SetActive (true);
				// Unlike cases 1 and 3, the second unload grows the load to 1.5 on each axis
				// instead of shrinking it to zero.
				roadMaterial.transform.DOScale (new Vector3 (1.5f, 1.5f, 1.5f), 8f).OnComplete(delegate() {
					roadParticles.SetActive (false);

				});
                roadMaterialAtUnload.transform.DOScale(new Vector3(0.4f, 0.8f, 0.4f), 3f).OnComplete(delegate()
                {
                    roadParticles.SetActive(false);
                    roadMaterial.SetActive(true);
                    troley.transform.DOLocalRotate(new Vector3(0, 90, 0), 5, RotateMode.Fast);
                    troleyGate.transform.DOLocalRotate(new Vector3(1, 0, 0), 5, RotateMode.Fast);

                    vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    vehicle.GetComponent<Rigidbody>().drag = 0.15f;
                });
		});
	tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			break;
		case 3:
			count = 3;
			troley.transform.DOLocalRotate(new Vector3(0,90,-30),5,RotateMode.Fast);
			troleyGate.transform.DOLocalRotate (new Vector3(30,0,0),5, RotateMode.Fast).OnComplete(delegate() {
				roadParticles.SetActive (true);
				roadMaterial.transform.DOScale (Vector3.zero, 8f).OnComplete(delegate() {
					roadParticles.SetActive(false);
					
				});
				roadMaterialAtUnload.transform.DOScale (new Vector3 (0.4f, 0.8f, 0.4f), 3f).OnComplete(delegate() {
					roadParticles.SetActive(false);
					roadMaterial.SetActive(true);
					troley.transform.DOLocalRotate(new Vector3(0,90,0),5,RotateMode.Fast);
					// Here LevelComplete waits for the gate's return tween, which ends 5 seconds
					// after the pile tween finishes.
					troleyGate.transform.DOLocalRotate (new Vector3(1,0,0),5, RotateMode.Fast).OnComplete(delegate() {
						FindObjectOfType<GameManager> ().LevelComplete ();
					});
					 
					vehicle.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					vehicle.GetComponent<Rigidbody> ().drag = 0.15f;
				});
			});
			tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
			break;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "unLoad"){
			
			// Freezes every position and rotation axis, and with drag 100 keeps the vehicle still
			// while the tweens play. The pile callbacks in Troley release it with constraints None
			// and drag 0.15.
			vehicle.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ |
		    RigidbodyConstraints.FreezePosition;
			print ("Constraints Applied");
			vehicle.GetComponent<Rigidbody> ().drag = 100;
			tempUnloadPlace = other.gameObject;
			// The unload place's first child is the pile that Troley scales to 0.4, 0.8, 0.4.
			roadMaterialAtUnload = other.transform.GetChild (0).gameObject;
			Troley ();
		}
	}









}
