/*
 * Plays a scripted house-placing crane motion when Placer is called, showing its own camera
 * briefly before handing back to the RCC camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class HouseMakingShip : MonoBehaviour {

    public GameObject rccCam;
    public GameObject myCam;

    public void Placer()
    {
            rccCam.SetActive(false);
            myCam.SetActive(true);

        GameObject.FindGameObjectWithTag("HousePlacerBtn").transform.GetChild(0).gameObject.SetActive(false);

          // Runs beside the tweens. The chain is eight one-second steps, so the view switches back
          // after the first rotation, about five seconds before the motion ends.
          StartCoroutine(wait());

           // Lowers the first child to local Y 7.4, raises it to 25, turns to -142 and widens X to
           // 1.4. It then repeats the lower and raise, restores X and turns back to -90. Each step
           // starts from the previous one's OnComplete.
           transform.GetChild(0).DOLocalMoveY(7.4f, 1f).OnComplete(() => {
            transform.GetChild(0).DOLocalMoveY(25f, 1f).OnComplete(() => {
                transform.DOLocalRotate(new Vector3(0f, -142f, 0f), 1f).OnComplete(() => {
                    transform.DOScaleX(1.4f, 1f).OnComplete(() =>
                    {
                        transform.GetChild(0).DOLocalMoveY(7.4f, 1f).OnComplete(() => {
                            transform.GetChild(0).DOLocalMoveY(25f, 1f).OnComplete(() => {
                                transform.DOScaleX(1f, 1f).OnComplete(() => {
                                    transform.DOLocalRotate(new Vector3(0f, -90f, 0f), 1f);
                                }).SetEase(Ease.Linear);
                            }).SetEase(Ease.Linear);
                        }).SetEase(Ease.Linear);
                    }).SetEase(Ease.Linear);
                }).SetEase(Ease.Linear);
            });
           }).SetEase(Ease.Linear);
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3f);
        myCam.SetActive(false);
        rccCam.SetActive(true);
    }
}
