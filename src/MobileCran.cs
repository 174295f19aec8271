/*
 * Keeps the rope attached to a mount point and turns the crane body from a ControlFreak2 axis.
 * FixedUpdate moves the rope onto `position`, reads the "StateBody" axis and turns `body` about Y
 * by one degree per physics step, but only while its yaw is between `minBody` and `maxBody`.
 * Update shows `SilencerParticles` while the RCC controller on this object has nonzero gas input,
 * and hides them otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class MobileCran : MonoBehaviour
{
   
	[Header("Basic Excvator Controlls")]
	public Transform body;
    public Transform lBow;
    public float minBody;
    public float maxBody;
    public float minLBow;
    public float maxLBow;

    public int StateBody;
    public int StateLBow;

    public GameObject cranRod;
    public GameObject rope;
    public GameObject breakingBall;
    public Transform position;

	[Header("Sounds Settings")]
	public AudioClip bodyClip;
	public AudioSource audBody;

    private float angle;

    public GameObject rainParitcles;
    
    
	void Start ()
	{
		
	}

    private int randomNumber;
    public GameObject SilencerParticles;
	void Update()
	{
	    // The comparison is exact, so any nonzero gas input, however small, keeps the particles
	    // on.
	    if (GetComponent<RCC_CarControllerV3>().gasInput == 0)
	    {
	        SilencerParticles.SetActive(false);
	    }
	    else
	    {
	        SilencerParticles.SetActive(true);
	    }



	}

    void FixedUpdate()
    {
		
        // Running this every physics step keeps the rope on the mount point as the body turns.
        rope.transform.position = position.transform.position;
   
			// The cast truncates toward zero, so only full deflection turns the body: an axis
			// value of 0.9 becomes 0, and no case matches.
			StateBody = (int)CF2Input.GetAxis("StateBody");
			switch (StateBody)
			{
				case 1:
					angle = body.transform.localEulerAngles.y;
					// `localEulerAngles.y` lies in 0 to 360. Wrapping values above 180 makes the
					// limits signed, so 350 becomes -10 and can be compared with a negative
					// `minBody`.
					angle = (angle > 180) ? angle - 360 : angle;
					// The check comes before the one-degree step, so the body can go past the
					// limit by up to a degree. For example, 44.5 with a limit of 45 becomes 45.5.
					if (angle < maxBody)
					{
						this.body.localEulerAngles += new Vector3(0, 1, 0); //Rotate Left (left number back = set roatation speed)
					}
					break;

                
				case -1:
					angle = body.transform.localEulerAngles.y;
					angle = (angle > 180) ? angle - 360 : angle;
					if (angle > minBody)
					{
						this.body.localEulerAngles -= new Vector3(0, 1, 0); //Rotate Right (left number back = set roatation speed)
					}
					break;
			}
    }

   
   
    private bool moveUp = false;
    private bool moveDown = false;



    
   
    
    
    private float yAxis = 0.3210275f;
    
    public void DownPointerDown()
    {
        

    }

    public void DownPointerUp()
    {
     

    }

    public void UpPointerDown()
    {
     

    }

    public void UpPointerUp()
    {
      
    }
}
