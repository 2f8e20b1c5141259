/*
 * Hidden at start when "setTransferSource" is 0 or unset, since GetInt defaults to 0; showPlay
 * makes it visible again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class goPlay : MonoBehaviour {

	private int transferSource;
	private Scene scene;
	private int tutored;
	// Use this for initialization
	void Start () {

		scene = SceneManager.GetActiveScene ();
		transferSource = PlayerPrefs.GetInt ("setTransferSource");

		if (transferSource == 0) {

			gameObject.SetActive (false);
		}

	}

	public void showPlay () {

		gameObject.SetActive (true);

	}
}
