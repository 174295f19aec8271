/*
 * Drives a crane with a telescoping boom on each physics step. The "CraneTurn" axis turns
 * rotatPart 0.8 degrees a step. The "ScrollPivot" axis extends or retracts three boom sections in
 * order. The big section is tweened along its local X to just past its limit. The medium section
 * slides along Z only once the big one is at its limit, and the small one only once the medium one
 * is too, so both extending and retracting go big, medium, small.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CraneControl : MonoBehaviour {

    [Header("Basic Excvator Controlls")]
    public Transform rotatPart;
    public Transform bigScrollPart;
    public Transform medScrollPart;
    public Transform smallScrollPart;

    public float minRotatePart;
    
    public float maxRotatePart;
    
    public float bigMinScroll;
    public float medMinScroll;
    public float smallMinScroll;
    public float bigMaxScroll;
    public float medMaxScroll;
    public float smallMaxScroll;
    public int StateRotatPart;
    public int StateScroll;
  
   
    public bool stopMove;
    float angle;
    int craneRotate;
    int scrollPivot;
    public int DownUpStat;
    bool moveDown;
    bool moveUp;
    float yAxis = 0.1f;





    void RotateCraneBase(int craneRotation)
    {

        switch (craneRotation)
        {
            case 1:
                // The base has no clamp and can turn full circle; at 50 physics steps per second
                // that is 40 degrees per second.
                rotatPart.localEulerAngles += new Vector3(0, 0.8f, 0);
                break;

            case -1:
                rotatPart.localEulerAngles -= new Vector3(0, 0.8f, 0);
                break;
        }

    }

    void Scrolling(int scroll)
    {
        switch (scroll)
        {
            case 1:

                
                // A new tween starts only while the part is more than one unit short of the limit.
                // It aims 0.5 past bigMaxScroll so that the >= test below can be met. Example:
                // with bigMaxScroll at 5 and x at 3.5, a tween to 5.5 starts; at x 4.2 no new
                // tween starts, but the running one carries on.
                if (bigScrollPart.transform.localPosition.x + 1 < bigMaxScroll)
                {
                    bigScrollPart.transform.DOLocalMoveX(bigMaxScroll + 0.5f, 1.0f);
                }
                

                if (bigScrollPart.transform.localPosition.x >= bigMaxScroll)
                {
                    if (medScrollPart.transform.localPosition.z < medMaxScroll)
                    {
                        // The medium section moves 15 units per second along its own -forward
                        // until its local z reaches medMaxScroll.
                        medScrollPart.transform.Translate(-Vector3.forward * Time.deltaTime * 15);
                    }
                }
                // This is tested after the medium move in the same step, so the small section can
                // start in the very step the medium one reaches its limit.
                if (bigScrollPart.transform.localPosition.x >= bigMaxScroll)
                {
                    if (medScrollPart.transform.localPosition.z >= medMaxScroll)
                    {
                        if (smallScrollPart.transform.localPosition.z < smallMaxScroll)
                        {
                            smallScrollPart.transform.Translate(-Vector3.forward * Time.deltaTime * 15);
                        }
                    }
                }

                break;

            case -1:

                // Retracting mirrors extending: the tween aims 0.5 below bigMinScroll, and it
                // starts only while x is more than one unit above that limit.
                if (bigScrollPart.transform.localPosition.x - 1 > bigMinScroll)
                {
                    bigScrollPart.transform.DOLocalMoveX(bigMinScroll - 0.5f, 1.0f);
                }
               

                if (bigScrollPart.transform.localPosition.x <= bigMinScroll)
                {
                    if (medScrollPart.transform.localPosition.z > medMinScroll)
                    {
                        medScrollPart.transform.Translate(Vector3.forward * Time.deltaTime * 15);
                    }
                }

                if (bigScrollPart.transform.localPosition.x <= bigMinScroll)
                {
                    if (medScrollPart.transform.localPosition.z <= medMinScroll)
                    {
                        if (smallScrollPart.transform.localPosition.z > smallMinScroll)
                        {
                            smallScrollPart.transform.Translate(Vector3.forward * Time.deltaTime * 15);
                        }
                    }
                }
                break;
        }
    }
    void FixedUpdate()
    {
        craneRotate = (int)ControlFreak2.CF2Input.GetAxis("CraneTurn");
        scrollPivot = (int)ControlFreak2.CF2Input.GetAxis("ScrollPivot");

        print("Crane Rotation Value " + craneRotate);
        print("Scroller Value " + scrollPivot);
        RotateCraneBase(craneRotate);
        Scrolling(scrollPivot);

    }

    IEnumerator WaitToTrue()
    {
        yield return new WaitForSeconds(2.0f);
        stopMove = false;
    }

    public void PointerUp()
    {
        DownUpStat = 0;
    }
    public void RopeChhoti()
    {
        DownUpStat = 1;
    }
    public void RopeBarri()
    {
        DownUpStat = -1;
    }
}
