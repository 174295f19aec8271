using UnityEngine;
using System.Collections;
using UnityStandardAssets.Cameras;

public class BlastingHouse : MonoBehaviour {

    MeshRenderer rendererOfThisHouse;
    public GameObject blastParticle;
    public GameObject bombInsideHouse;
    public GameObject indicatorPlace;
    public Transform bombBtn;
    bool thisOne;

	// Use this for initialization
	void Start () {
        rendererOfThisHouse = GetComponent<MeshRenderer>();
        bombInsideHouse.SetActive(false);
        bombBtn.gameObject.SetActive(false);
	}

    /// <summary>
    /// Fires once when B is pressed while this house holds the bomb. The house mesh is hidden at
    /// once and the camera moves to the object named lv_cam_tg.
    /// </summary>
    void BombFire()
    {
        thisOne = false;
        bombInsideHouse.SetActive(false);
        Instantiate(blastParticle,transform.position,Quaternion.identity);
        indicatorPlace.SetActive(false);
        rendererOfThisHouse.enabled = false;
        bombBtn.gameObject.SetActive(false);
        // Destroying the object at 6 s lets this 5 s coroutine reach LevelComplete first.
        // Destroying it sooner would stop the coroutine.
        StartCoroutine(WaitForComplete());
        Destroy(gameObject, 6.0f);
       FindObjectOfType<FreeLookCam>().SetTarget(GameObject.Find("lv_cam_tg").transform);
    }

    /// <summary>
    /// The Bomb object is consumed and replaced by the bomb shown inside the house, and the fire
    /// button appears.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Bomb")
        {
            thisOne = true;
            Destroy(other.gameObject);      
            bombInsideHouse.SetActive(true);
            bombBtn.gameObject.SetActive(true);

            
        }
        
    }

    IEnumerator WaitForComplete()
    {
        yield return new WaitForSeconds(5.0f);
        FindObjectOfType<GameManager>().LevelComplete();
    }

    void FixedUpdate()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.B) && thisOne)
        {
            BombFire();
        }
    }
}
