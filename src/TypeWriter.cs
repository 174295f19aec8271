using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypeWriter : MonoBehaviour {
	public Text printText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void TextType(string passMsg)
	{
		StartCoroutine(TypeText(passMsg));
	}

	IEnumerator TypeText(string msg)
	{
		foreach(char letter in msg.ToCharArray())
		{
			printText.text += letter;
			// Each letter waits one frame and then 0.1 seconds. Letters are appended, so calls
			// overlap unless the text is cleared first.
			yield return 0;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
