/*
 * Opposite of goPlay and midC: hides itself when "setTransferSource" is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class midCn : MonoBehaviour {

	private int transferSource;
	// Use this for initialization
	void Start () {

		transferSource = PlayerPrefs.GetInt ("setTransferSource");

		if (transferSource == 1) {

			gameObject.SetActive (false);
		}


		}
	

}
