/*
 * Scene navigation for UI buttons, using Application.LoadLevel by scene name or build index, plus
 * quitting and the tutorial video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelManager : MonoBehaviour {

	private int tutored;

	public void LoadLevel (string name) {

		Debug.Log("New Level load: " + name);
		Application.LoadLevel (name); 

	}
	public void QuitRequest () {

		Debug.Log ("Quit requested");
		Application.Quit ();

	}


	public void LoadNextLevel () {

		// Loads the scene after the current one in build order.
		Application.LoadLevel(Application.loadedLevel + 1);

		Debug.Log("Should Load Next Level");
	}

	public void playNow () {

		Application.LoadLevel ("gameboard"); 
		Debug.Log ("play button cliceked");

	}
	public void midLevel() {

		Application.LoadLevel("midboard");

		Debug.Log("Should Load Next Level");

	}

	public void getPromoted() { //promotion panel

		Application.LoadLevel("promotion");

	}

	public void settingsGo() {

		Application.LoadLevel("settings");

	}

		public void playTut() {

		// Handheld playback only applies on mobile devices.
		Handheld.PlayFullScreenMovie ("instr.mp4", Color.black, FullScreenMovieControlMode.Minimal);

	}

	public void playButtonClick () {

		tutored = PlayerPrefs.GetInt ("tutored");

		// A missing "tutored" key reads as 0 and goes to the tutorial; values other than 0 or 1
		// load nothing.
		if (tutored == 1) {
			Application.LoadLevel ("gameboard");
		} else if (tutored == 0) {

			Application.LoadLevel ("tutorialThumb");
		}

	}

}
