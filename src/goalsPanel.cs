/*
 * Opens and closes the goals panel by setting the animator's "goalsclicked" bool and the back
 * button's goalsOpen flag together; Start resets "setTransferSource" to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class goalsPanel : MonoBehaviour {

	public Animator animator;
	public levelManager lm;
	public BackButton backbutton;

	public void showGP () {

		animator.SetBool ("goalsclicked", true);
		backbutton.goalsOpen = true;
	}

	public void backPressed () {

		animator.SetBool ("goalsclicked", false);
		backbutton.goalsOpen = false;

	}

	void Start () {
		
		PlayerPrefs.SetInt ("setTransferSource", 0);

	}

	// Update is called once per frame
	void Update () {
		
	}
}
