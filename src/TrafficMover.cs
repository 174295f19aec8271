using UnityEngine;

public class TrafficMover : MonoBehaviour 
{
	/// <summary>
	/// The negative default speed drives the car backwards along its own forward axis.
	/// </summary>
	public float speed = -5;
	public float life = 45;
	void Start () {
		Destroy(gameObject,life); // Controls teh duration of cars life
	}
	

	void Update () 
	{
		transform.Translate(Vector3.forward * speed* Time.deltaTime);
	}
}
