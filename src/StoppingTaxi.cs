/*
 * Lets a passenger board the player's vehicle when it first bumps the stop. The passenger walks to
 * where the vehicle was at contact over eight seconds, then vanishes with the marker; a second
 * later the stop's collider turns off and a one-second fade from black plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class StoppingTaxi : MonoBehaviour
{
    GameObject vehicle;
    public GameObject passenger, blackScreen, marker;
    void Start()
    {
        blackScreen.gameObject.SetActive(false);
        passenger.SetActive(false);
   
    }

    void OnCollisionEnter(Collision other)
    {
        // The vehicle field stays set, so later collisions do nothing.
        if (other.gameObject.tag == "MainPlayer" && !vehicle)
        {
            vehicle = other.gameObject;

            passenger.SetActive(true);
            passenger.transform.DOMove(vehicle.transform.position, 8f).SetEase(Ease.Linear).OnComplete(() =>
            {
                marker.SetActive(false);
                passenger.SetActive(false);
              
            });
            StartCoroutine(StartVehicle());
        }
    }
    IEnumerator StartVehicle()
    {
        yield return new WaitForSeconds(9f);
        GetComponent<BoxCollider>().enabled = false;
        blackScreen.SetActive(true);
        blackScreen.GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
        blackScreen.GetComponent<Image>().CrossFadeAlpha(0f, 1f, true);
        yield return new WaitForSeconds(1f);
        blackScreen.SetActive(false);
    }
}
