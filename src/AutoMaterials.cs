using UnityEngine;

public class AutoMaterials : MonoBehaviour {

    public Material red;
    public Material green;

	/// <summary>
	/// Red while HookPick.picked is false and green while it is true. The material is
	/// reapplied every physics step.
	/// </summary>
	void FixedUpdate () {

        if(HookPick.picked)
        {
            gameObject.GetComponent<MeshRenderer>().material = green;
        }
        if(!HookPick.picked)
        {
            gameObject.GetComponent<MeshRenderer>().material = red;
        }
	
	}
}
