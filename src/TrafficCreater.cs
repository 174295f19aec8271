/*
 * Three seconds after start, and then every 10 seconds, spawns a random prefab from `cars` at this
 * transform's position and rotation, as a child of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficCreater : MonoBehaviour {
	public List<GameObject> cars =new List<GameObject>();

	// Use this for initialization
	void  Start () 
	{
		
		InvokeRepeating("regenerate", 3, 10);

	}
	void regenerate()
	{
		int randomPos = Random.RandomRange(0,cars.Count);
		Instantiate(cars[randomPos],transform.position,transform.rotation,transform);
	}

}
