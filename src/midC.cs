/*
 * Hides itself at start when "setTransferSource" is 0; activateStart chooses between showing this
 * object and goPlay based on "tutored".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class midC : MonoBehaviour {

	private int transferSource;
	private Scene scene;
	private int tutored;
	public goPlay gopl;
	public noobScript noobie;

	// Use this for initialization
	void Start () {

		scene = SceneManager.GetActiveScene ();
		transferSource = PlayerPrefs.GetInt ("setTransferSource");

		if (transferSource == 0) {

			gameObject.SetActive (false);
		}
	}

	public void activateStart () {

		tutored = PlayerPrefs.GetInt ("tutored");

		// The first call saves tutored as 1, so later calls show goPlay instead.
		if (tutored == 0) {


			gameObject.SetActive (true);
			noobie.deactivate ();
			PlayerPrefs.SetInt ("tutored", 1);

		} else if (tutored == 1) {

			gopl.showPlay ();

		}

	}

}
