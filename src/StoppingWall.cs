/*
 * Holds the player's vehicle at a wall until a house has been placed. On contact its rigidbody is
 * frozen, the car controls object hidden and the house placer button's child 0 shown; StartVehicle
 * then checks RopeTrigger.houseplaced every two seconds and, once set, unfreezes the vehicle,
 * restores the controls, hides the button, turns off the wall's collider and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class StoppingWall : MonoBehaviour
{
    GameObject vehicle, rcc, housePlace, rccCame, myCam;
    void Start()
    {
        rcc = GameObject.FindGameObjectWithTag("CarControl");
        housePlace = GameObject.FindGameObjectWithTag("HousePlacerBtn");
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.tag == "MainPlayer")
        {
            vehicle = other.gameObject;
            vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            rcc.SetActive(false);
            housePlace.transform.GetChild(0).gameObject.SetActive(true);
            StartCoroutine(StartVehicle());

        }

    }

    IEnumerator StartVehicle()
    {
        yield return new WaitForSeconds(2f);
        if (RopeTrigger.houseplaced)
        {
            vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            GetComponent<BoxCollider>().enabled = false;
            rcc.SetActive(true);
            housePlace.transform.GetChild(0).gameObject.SetActive(false);
            RopeTrigger.houseplaced = false;
        }
        else
        {
            StartCoroutine(StartVehicle());
        }
    }
}
