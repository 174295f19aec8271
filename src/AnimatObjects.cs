/*
 * Runs up to two endless DOTween loops, chosen by flags in Start. One loop makes the arrow swap
 * between mat2 and mat1 every 0.2 seconds, and the other makes pointingArea pulse between scale 1
 * and minimumValue. Each loop restarts itself from its own OnComplete callback, so it keeps
 * running until the object or its tweens are destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class AnimatObjects : MonoBehaviour
{
    public Material mat1;
    public Material mat2;
    public MeshRenderer arrwo;
    public GameObject arrow;

    public GameObject pointingArea;
    public bool animatpointingArea;
    public Vector3 newSize;
    public float minimumValue = 0.8f;



    public bool defaultAnim = true;
    // Use this for initialization
    void Start()
    {
        if(defaultAnim)
        {
            ChangeMaterial();
        }
        
        if(animatpointingArea)
        {
            PointingArea();
        }
       
    }

    void ChangeMaterial()
    {
        // Each 0.2 second tween toward newSize is one half-cycle: mat2 shows during the second
        // half and mat1 after it, and then the method calls itself again.
        arrow.transform.DOScale(newSize, 0.2f).OnComplete(()=> 
        {
            arrwo.material = mat2;
            arrow.transform.DOScale(newSize, 0.2f).OnComplete(() =>
            {
                arrwo.material = mat1;
                ChangeMaterial();
            });
        });
    }
    void PointingArea()
    {
        pointingArea.transform.DOScale(1f, 0.2f).OnComplete(()=> 
        {
            pointingArea.transform.DOScale(minimumValue, 0.2f).OnComplete(() => 
            {
                PointingArea();
            });
        });           
    }
}
