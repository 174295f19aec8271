/*
 * Scrolls the main texture continuously; at the default 0.5 speeds the offset reaches (2, 2) after
 * four seconds.
 */
using UnityEngine;

public class WaterEnv : MonoBehaviour
{
    MeshRenderer rend;
    public float scrollSpeedx = 0.5f;
    public float scrollSpeedy = 0.5f;

    void Start()
    {
        rend = GetComponent<MeshRenderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeedx;
        float offset2 = Time.time * scrollSpeedy;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, offset2));
    }
}
