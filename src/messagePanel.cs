/*
 * Sets the text of the first Text found on this object or its children; panelZero also clears the
 * animator's "panelOn" bool, while panelPaused only resets the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class messagePanel : MonoBehaviour {

	private string cText;

	public Animator animator;


	public void changeText (string theText) {

		gameObject.GetComponentInChildren<Text> ().text = theText;

	}

	public void panelZero () {

		animator.SetBool ("panelOn", false);
		gameObject.GetComponentInChildren<Text> ().text = "ready. . . ";

	}

	public void panelPaused () {

		gameObject.GetComponentInChildren<Text> ().text = "ready. . .";

	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
