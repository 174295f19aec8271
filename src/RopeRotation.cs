/*
 * Each frame counter-rotates this object by negating prent's local Euler angles.
 */
using UnityEngine;

public class RopeRotation : MonoBehaviour
{
    public Transform prent;
    void Update()
    {
        transform.localEulerAngles = -(prent.localEulerAngles);
    }
}
