/*
 * Changes a stone's material the first time a "roadMaker" or "Painter" collider touches it. It
 * then clears the stone's tag and, one second later, reports MissionDone to MissionAI.
 */
using UnityEngine;
using System.Collections;

public class StoneInRiver : MonoBehaviour {
    private MeshRenderer stoneMesh;
    public Material roadMaterial;
    public Material paintMaterial;
    /// <summary>
    /// A single flag covers both tags, so whichever tag arrives first wins. Later hits from either
    /// tag return before changing anything or starting another coroutine.
    /// </summary>
    bool once = false;




    // Use this for initialization
    void Start () {
        stoneMesh = GetComponent<MeshRenderer>();
    }


    void changeMaterial(Material temp)
    {
        print("Change Material Called..!!!");
        // Fetches the renderer again instead of using `stoneMesh`, so the change works even if
        // Start has not run yet.
        gameObject.GetComponent<MeshRenderer>().material = temp;
    }


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "roadMaker")
		{
		    if (once)
		    {
		        return;
		    }
            once = true;
            changeMaterial(roadMaterial);
			print("Road Roller Hit");
		    gameObject.tag = "Untagged";


		    StartCoroutine(waitComplete());
		}
		if (other.gameObject.tag == "Painter")
		{
		    if (once)
		    {
		        return;
		    }
		    once = true;
		    changeMaterial(paintMaterial);
			print("Painter Hit");
		    gameObject.tag = "Untagged";

            StartCoroutine(waitComplete());
        }
	}

    IEnumerator waitComplete()
    {
        yield return new WaitForSeconds(1);
        FindObjectOfType<MissionAI>().MissionDone();
    }

}
