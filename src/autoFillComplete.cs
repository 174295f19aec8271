/*
 * On start, tweens this object to `target`'s position over 30 seconds at constant speed.
 */
using DG.Tweening;
using UnityEngine;

public class autoFillComplete : MonoBehaviour
{
    public Transform target;
    void Start()
    {
        transform.DOMove(target.position, 30).SetEase(Ease.Linear);
    }
}
