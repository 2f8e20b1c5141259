using UnityEngine;
using UnityEngine.UI;

public class statItem : MonoBehaviour {
	public int theGoal;
	public int currentScore;
	public int updatedScore;
	public int board;
	public int userrank;
	public string theLabel;
	public imageFinder imgf;
	public scoreController sc;
	private int transferSource;
	Color blue = new Color32 (94, 113, 155, 249);

	// Use this for initialization
	void Start () {
		transferSource = PlayerPrefs.GetInt ("setTransferSource");
		userrank = PlayerPrefs.GetInt ("Player Level");
		Vector3 newposition = new Vector3 (-510, 0, 0);

		// Children are matched by GameObject name, so renaming one skips its update.
		Text[] components = gameObject.GetComponentsInChildren<Text>();
		imgf.boardType (board);
		foreach (Text go in components) {

			// we want the label text to be the same every single time.
			if (go.name == "Label") {
				go.text = theLabel;
				//board 6 is for the quizresult.
				if (board != 6) {
					go.rectTransform.anchoredPosition3D = newposition;
				}

			} else if (go.name == "oldStat") {
				// players who log in by fb user - we want to remove old score from the list
				if (transferSource == 1) {
					go.text = currentScore.ToString ();
				} else if (transferSource == 0) {
					go.text = string.Empty;
				}

			} else if (go.name == "newStat") {
				go.text = updatedScore.ToString ();
			} else if (go.name == "theGoal") {
				// Ranks above 7 leave the goal text unchanged; a goal below 1 shows 5.
				if (userrank < 7) {
					if (theGoal >= 1) {
						go.text = theGoal.ToString ();
					} else {
						go.text = "5";
					}
				} else if (userrank == 7) {
					go.text = string.Empty;
				}
			} else if (go.name == "Slash" && userrank == 7) {
				go.text = string.Empty;
				
			}
			// Runs once per child Text, so with transferSource 1 setAnimation fires repeatedly for
			// one row.
			if (transferSource == 1) {
				sc.setAnimation (currentScore, updatedScore);			
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
