/*
 * Hides itself at start once "tutored" is 1; deactivate hides it on request, as midC does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class noobScript : MonoBehaviour {

	private int tutored;

	// Use this for initialization
	void Start () {

		tutored = PlayerPrefs.GetInt ("tutored");

		if (tutored == 1) {

			gameObject.SetActive (false);

		}

		Debug.Log ("tutored is: " + tutored);
		
	}

	public void deactivate () {

		gameObject.SetActive (false);

	}
}
