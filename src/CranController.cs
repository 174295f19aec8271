/*
 * Drives a crane from input on each physics step. The "CraneTurn" axis turns rotatPart 0.8 degrees
 * a step within minRotatePart to maxRotatePart. The "ScrollPivot" axis slides scrollPart along its
 * local X between minScroll and maxScroll. Keys 0 and 9 shorten or lengthen the rope by scaling
 * its Y between about 0.1 and 2.6. The hook is snapped to hookPosition every step, so it follows
 * the rope end.
 */
using UnityEngine;
using System.Collections;

public class CranController : MonoBehaviour {

    [Header("Basic Excvator Controlls")]
    public Transform rotatPart;
    public Transform scrollPart;
    public float minRotatePart;
    public float maxRotatePart;
    public float minScroll;
    public float maxScroll;
    public int StateRotatPart;
    public int StateScroll;


    public GameObject rope;
    public GameObject hook;
    public Transform position;
    public Transform hookPosition;
    public bool stopMove;
    float angle;
    int craneRotate;
    int scrollPivot;
    public int DownUpStat;
    bool moveDown;
    bool moveUp;

    /// <summary>
    /// Holds the rope's current Y scale; Start copies it onto the rope so that the two begin equal.
    /// </summary>
    float yAxis = 1.74f;



    void Start()
    {
        rope.transform.localScale = new Vector3(rope.transform.localScale.x, yAxis, rope.transform.localScale.z);
    }
    void RotateCraneBase(int craneRotation)
    {
      
        switch(craneRotation)
        {
            case 1:
                angle = rotatPart.transform.localEulerAngles.y;
                // Folds 0..360 into -180..180, so 300 becomes -60 and negative limits compare
                // correctly.
                angle = angle > 180 ? angle - 360 : angle;

                if (angle < maxRotatePart)
                {
                    rotatPart.localEulerAngles += new Vector3(0, 0.8f, 0);
                }
                break;

            case -1:
                angle = rotatPart.transform.localEulerAngles.y;
                angle = angle > 180 ? angle - 360 : angle;

                if (angle > minRotatePart)
                {
                    rotatPart.localEulerAngles -= new Vector3(0, 0.8f, 0);
                }
                break;
        }

    }

    void Scrolling(int scroll)
    {
        switch(scroll)
        {
            case 1:
                // The limit is tested before moving, so the part can pass maxScroll by one step.
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the speed is 5
                // units per second.
                if ((scrollPart.transform.localPosition.x) >= maxScroll)
                {
                    return;
                }
                else scrollPart.transform.Translate((Vector3.right * Time.deltaTime * 5));
                break;

            case -1:

                if ((scrollPart.transform.localPosition.x) <= minScroll)
                {
                    return;
                }
                else scrollPart.transform.Translate((-Vector3.right * Time.deltaTime * 5));
                break;
        }
    }

    void RopeControl()
    {

        if (ControlFreak2.CF2Input.GetKey(KeyCode.Alpha0))
        {
            // Worked example: from 1.74, shortening takes about 164 steps of 0.01 to stop at 0.1,
            // and lengthening takes about 86 steps to reach 2.6.
            if (yAxis <= 0.1f)
            {
                return;
            }
            else
            {
                yAxis -= 0.01f;
                var absValue = Mathf.Abs(yAxis);
                rope.transform.localScale = new Vector3(rope.transform.localScale.x, absValue, rope.transform.localScale.z);
            }
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.Alpha9))
        {
            if (yAxis >= 2.6f)
            {
                return;
            }
            else
            {
                yAxis += 0.01f;
                var absValue = Mathf.Abs(yAxis);
                rope.transform.localScale = new Vector3(rope.transform.localScale.x, absValue, rope.transform.localScale.z);
                
            }
        }
    }


    void FixedUpdate()
    {
        hook.transform.position = hookPosition.transform.position;

        // Casting to int truncates, so only a full ±1 reading turns or slides anything; partial
        // readings give 0, which matches no case.
        craneRotate = (int)ControlFreak2.CF2Input.GetAxis("CraneTurn");
        scrollPivot = (int)ControlFreak2.CF2Input.GetAxis("ScrollPivot");
        RotateCraneBase(craneRotate);

        Scrolling(scrollPivot);



        RopeControl();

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
