using DG.Tweening;
using UnityEngine;

public class ShakeIT : MonoBehaviour
{
    public Material green;
    public Material blue;

    [HideInInspector]
    public MeshRenderer meshOfThisObject;

    private float duration = 1f;
    private float randomness = 2.7f; // Exaggerate the up and down movements. Value from 0 to 180.

    // How much will the object shake? (This only affects the initial vibration strength of the effect.
    private float strength = 0.2f;
    private int vibrato = 1;
    private int count = 1;

    void Start()
    {
        meshOfThisObject = GetComponent<MeshRenderer>();
        // With no materials assigned, both fall back to the current one, so the colour stays the
        // same while the stone still shakes.
        if (green == null && blue == null)
        {
            green = blue = meshOfThisObject.material;
        }
        movement();
    }


    void movement()
    {
        // Even counts show green and odd counts show blue, so the colour alternates on every
        // shake.
        if (count % 2 == 0)
        {
            meshOfThisObject.material = green;
        }
        else
        {
            meshOfThisObject.material = blue;
        }
        count++;
        gameObject.transform.DOShakePosition(duration, strength, vibrato, randomness, false, false).OnComplete(() =>
        {
            // Each finished shake starts the next one, so the loop keeps going for as long as the
            // object lives.
            movement();
        });
    }
}
