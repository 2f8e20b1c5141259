/*
 * Shows the last board's outcome when "setTransferSource" is 1 and the player was not just
 * promoted: red "board destroyed" for Correct 0, green "correct" for 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class midScreenDisplay : MonoBehaviour {

	public int jpd;

	private int transferSource;

	Color green = new Color32 (120, 159, 113, 249);
	Color red = new Color32 (171, 94, 78, 249);

	// Use this for initialization
	void Start () {


		transferSource = PlayerPrefs.GetInt("setTransferSource");


		Text myText = this.GetComponent<Text>();
		int correct;
		correct = PlayerPrefs.GetInt ("Correct");

		jpd = PlayerPrefs.GetInt ("Just Promoted");


		if (transferSource == 1) {

			if (jpd == 1) {

				myText.text = string.Empty;

			} else {
				// A Correct value other than 0 or 1 leaves the text as set in the scene.
				if (correct == 0) {

					myText.text = "board destroyed";
					myText.color = red;
				}

				if (correct == 1) {

					myText.text = "correct";
					myText.color = green;
				}


			}


		} else if (transferSource == 0) {

			myText.text = string.Empty;
			myText.color = green;
		}
	}

	public void switchPromo () {




	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
