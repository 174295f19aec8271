using UnityEngine;

public class Bulldozer : MonoBehaviour {

    [Header("            Bulldozer Controls")]
    public float maxRotate;
    public float minRotate;
    public float rotateRate;
    float angle;

    /// <summary>
    /// 1 adds rotateRate to x until maxRotate and -1 subtracts it until minRotate; other values do
    /// nothing. localEulerAngles.x reads 0..360, so it is folded to -180..180 before comparing.
    /// </summary>
    void RotateHandBulldozer(int handRotation)
    {        
        switch (handRotation)
        {
            case 1:
                angle = transform.localEulerAngles.x;
                angle = angle > 180 ? angle - 360 : angle;

                // The limit is tested before the step, so the angle can end up to one rotateRate
                // past maxRotate.
                if (angle < maxRotate)
                {
                    transform.localEulerAngles += new Vector3(rotateRate, 0, 0);
                }
                break;

            case -1:
                angle = transform.localEulerAngles.x;
                angle = angle > 180 ? angle - 360 : angle;

                if (angle > minRotate)
                {
                    transform.localEulerAngles -= new Vector3(rotateRate, 0, 0);
                }
                break;
        }

    }

    void FixedUpdate()
    {
        // If both keys are held, the +rate and -rate steps cancel within the same physics step.
        if (ControlFreak2.CF2Input.GetKey(KeyCode.U))
        {
            RotateHandBulldozer(1);
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.I))
        {
            RotateHandBulldozer(-1);
        }
    }
}
