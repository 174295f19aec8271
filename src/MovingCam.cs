/*
 * On start, hides the object tagged MainPlayer and the FreeLookCam's object, then tweens this
 * transform to `pt1`'s position and rotation over 10 seconds at constant speed.
 */
using DG.Tweening;
using UnityEngine;

public class MovingCam : MonoBehaviour
{
    public Transform pt1;
    private void Start()
    {
        GameObject.FindGameObjectWithTag("MainPlayer").SetActive(false);
        FindObjectOfType<UnityStandardAssets.Cameras.FreeLookCam>().gameObject.SetActive(false);
        transform.DOMove(pt1.position, 10).SetEase(Ease.Linear);
        transform.DORotateQuaternion(pt1.rotation, 10).SetEase(Ease.Linear);
    }
}
