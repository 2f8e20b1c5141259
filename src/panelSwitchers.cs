/*
 * Below rank 7, switchPanel plays the "moved" animation and, in the promotion scene, also starts
 * the stripe animation; at rank 7 it loads midboard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class panelSwitchers : MonoBehaviour {


    public Animator animator;

	private int stripes;
	private int userrank;

	void Start () {

		// Rank is read once here; with a rank above 7, switchPanel does nothing.
		userrank = PlayerPrefs.GetInt ("Player Level");

	}

	public void testClicks () {

		Debug.Log ("add social share features here");

	}

	public void switchPanel () {

		if (userrank < 7) {
			Scene scene = SceneManager.GetActiveScene ();

			if (scene.name == "promotion") {

				stripeOrNoStripe myStripe = FindObjectOfType<stripeOrNoStripe> ();

				myStripe.startAnim ();

			}

			animator.SetBool ("moved", true);

		} else if (userrank == 7) {

			Application.LoadLevel ("midboard");

		}

    }

    public void stripesAppear () {
		
		stripes = PlayerPrefs.GetInt ("Player Stripes");



		animator.SetInteger("stripe",stripes);
		}

}//end of class
