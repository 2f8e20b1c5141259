/*
 * Turns the saved player level and stripe count into goal targets and keeps them in PlayerPrefs.
 * Awake reads rank and stripes, builds the lookup key ls, and checks the "Level Beginner" flag.
 * When the flag is 1, setGoals fills the public fields from a fixed table, writes them as Goal*
 * keys, zeroes the Current* progress keys and clears the flag. Otherwise getGoals reloads the
 * fields from the saved Goal* keys. Both paths gate goals the same way: P1 and corner goals need
 * at least one stripe, and each Pn pair needs rank n or higher.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class goalManager : MonoBehaviour {

	/// <summary>
	/// Copy of the "Level Beginner" flag read in Awake; 1 means goals for the current rank and
	/// stripes still have to be generated.
	/// </summary>
	public int levelBeginner;

	[SerializeField]
	private int userstripes;

	[SerializeField]
	private int userrank;

	public string ls;
	/// <summary>
	/// Targets for the current key, filled by setGoals from the table or by getGoals from
	/// PlayerPrefs; a field that neither path touches keeps whatever value it already held.
	/// </summary>
	public int Total, P1Consecutive, P2Consecutive, P3Consecutive, P4Consecutive, P5Consecutive, P6Consecutive, CornersUL, CornersUR, CornersLL, CornersLR, P1Perfect, P2Perfect, P3Perfect, P4Perfect, P5Perfect, P6Perfect;
	static Dictionary<string, int> np;

	void Awake() {

		// A new player, with no level saved, starts at level 1.
		if (!PlayerPrefs.HasKey ("Player Level")) {
			PlayerPrefs.SetInt ("Player Level", 1);
		}
        // Rank and stripes pick the table row and decide which goals are enabled; a missing
        // "Player Stripes" key reads as 0, so a new player has no striped goals.
        userrank = PlayerPrefs.GetInt ("Player Level");
        userstripes = PlayerPrefs.GetInt ("Player Stripes");

		// Key for the goal table, e.g. rank 3 with 2 stripes gives "l3s2"; a new player gets "l1s0".
		ls = "l" + userrank.ToString() + "s" + userstripes.ToString();

		// On first run the flag is set to 1 so goals are generated below; setGoals clears it
		// again, so later loads take the getGoals path unless it is set back to 1.
		if (!PlayerPrefs.HasKey ("Level Beginner")) {

			PlayerPrefs.SetInt ("Level Beginner", 1);
			Debug.Log ("Level beginner has been set for the first time");
		} else {
			Debug.Log ("Level beginner has already been set");
		}

		levelBeginner = PlayerPrefs.GetInt ("Level Beginner");

		// Any value other than 1 counts as already set up, and the saved goals are reloaded.
		if (levelBeginner == 1) {
			setGoals ();
		} else {
			getGoals ();
		}
	}

	/// <summary>
	/// Looks ls up in the goal table, then rewrites every Goal* key and resets the progress
	/// counters. Order matters: all goal keys are first written as 0, and only the ones enabled by
	/// stripes and rank are overwritten, so disabled goals are saved as 0 rather than keeping
	/// values from an earlier level.
	/// </summary>
	public void setGoals() { // called upon enter new level

		// These are the goals for each level

		switch (ls) {

		// Stripe 0 rows set only Total, because with no stripes the striped goals are not saved
		// below.
		case "l1s0":
			Total = 5;
			break;

		case "l2s0":
			Total = 5;
			break;

		case "l3s0":
			Total = 5;
			break;

		case "l4s0":
			Total = 5;
			break;

		case "l5s0":
			Total = 5;
			break;

		case "l6s0":
			Total = 5;
			break;		

		// From the first stripe on, rows add the P1 and corner targets; the first row of each
		// later rank adds the next pattern pair, e.g. l2s1 brings in P2.
		case "l1s1":
			Total = 3;
			P1Consecutive = 2;
			P1Perfect = 0;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			break;

		case "l1s2":
			Total = 3;
			P1Consecutive = 2;
			P1Perfect = 0;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			break;

		case "l1s3":
			Total = 3;
			P1Consecutive = 3;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 1;
			break;

		case "l1s4":
			Total = 4;
			P1Consecutive = 4;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 2;
			break;

		case "l2s1":
			Total = 4;
			P1Consecutive = 4;
			P2Consecutive = 2;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 2;
			P2Perfect = 1;
			break;

		case "l2s2":
			Total = 5;
			P1Consecutive = 4;
			P2Consecutive = 2;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 2;
			P2Perfect = 1;
			break;

		case "l2s3":
			Total = 6;
			P1Consecutive = 4;
			P2Consecutive = 3;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 3;
			P2Perfect = 2;
			break;

		case "l2s4":
			Total = 7;
			P1Consecutive = 4;
			P2Consecutive = 4;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 3;
			P2Perfect = 3;
			break;

		case "l3s1":
			Total = 8;
			P1Consecutive = 4;
			P2Consecutive = 4;
			P3Consecutive = 2;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 4;
			P2Perfect = 3;
			P3Perfect = 1;
			break;

		case "l3s2":
			Total = 9;
			P1Consecutive = 4;
			P2Consecutive = 4;
			P3Consecutive = 2;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 4;
			P2Perfect = 4;
			P3Perfect = 2;
			break;

		case "l3s3":
			Total = 10;
			P1Consecutive = 4;
			P2Consecutive = 4;
			P3Consecutive = 3;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 4;
			P2Perfect = 4;
			P3Perfect = 3;
			break;

		case "l3s4":
			Total = 11;
			P1Consecutive = 5;
			P2Consecutive = 5;
			P3Consecutive = 4;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 5;
			P2Perfect = 5;
			P3Perfect = 4;
			break;

		case "l4s1":
			Total = 12;
			P1Consecutive = 5;
			P2Consecutive = 5;
			P3Consecutive = 4;
			P4Consecutive = 2;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 5;
			P2Perfect = 5;
			P3Perfect = 4;
			P4Perfect = 1;
			break;

		case "l4s2":
			Total = 13;
			P1Consecutive = 5;
			P2Consecutive = 5;
			P3Consecutive = 4;
			P4Consecutive = 3;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 5;
			P2Perfect = 5;
			P3Perfect = 4;
			P4Perfect = 2;
			break;

		case "l4s3":
			Total = 14;
			P1Consecutive = 5;
			P2Consecutive = 5;
			P3Consecutive = 5;
			P4Consecutive = 4;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 5;
			P2Perfect = 5;
			P3Perfect = 5;
			P4Perfect = 3;
			break;

		case "l4s4":
			Total = 15;
			P1Consecutive = 6;
			P2Consecutive = 6;
			P3Consecutive = 6;
			P4Consecutive = 5;
			CornersUL = 1;
			CornersUR = 1;
			CornersLL = 1;
			CornersLR = 1;
			P1Perfect = 6;
			P2Perfect = 6;
			P3Perfect = 6;
			P4Perfect = 4;
			break;

		// At rank 5 every corner target rises from 1 to 2; the rank 6 rows raise them to 3, 4 and
		// 5.
		case "l5s1":
			Total = 16;
			P1Consecutive = 6;
			P2Consecutive = 6;
			P3Consecutive = 6;
			P4Consecutive = 5;
			P5Consecutive = 2;
			CornersUL = 2;
			CornersUR = 2;
			CornersLL = 2;
			CornersLR = 2;
			P1Perfect = 6;
			P2Perfect = 6;
			P3Perfect = 6;
			P4Perfect = 4;
			P5Perfect = 1;
			break;

		case "l5s2":
			Total = 17;
			P1Consecutive = 6;
			P2Consecutive = 6;
			P3Consecutive = 6;
			P4Consecutive = 5;
			P5Consecutive = 3;
			CornersUL = 2;
			CornersUR = 2;
			CornersLL = 2;
			CornersLR = 2;
			P1Perfect = 6;
			P2Perfect = 6;
			P3Perfect = 6;
			P4Perfect = 4;
			P5Perfect = 2;
			break;

		case "l5s3":
			Total = 18;
			P1Consecutive = 7;
			P2Consecutive = 7;
			P3Consecutive = 7;
			P4Consecutive = 6;
			P5Consecutive = 4;
			CornersUL = 2;
			CornersUR = 2;
			CornersLL = 2;
			CornersLR = 2;
			P1Perfect = 7;
			P2Perfect = 7;
			P3Perfect = 7;
			P4Perfect = 5;
			P5Perfect = 3;
			break;

		case "l5s4":
			Total = 19;
			P1Consecutive = 7;
			P2Consecutive = 7;
			P3Consecutive = 7;
			P4Consecutive = 6;
			P5Consecutive = 5;
			CornersUL = 2;
			CornersUR = 2;
			CornersLL = 2;
			CornersLR = 2;
			P1Perfect = 7;
			P2Perfect = 7;
			P3Perfect = 7;
			P4Perfect = 5;
			P5Perfect = 4;
			break;

		case "l6s1":
			Total = 20;
			P1Consecutive = 7;
			P2Consecutive = 7;
			P3Consecutive = 7;
			P4Consecutive = 7;
			P5Consecutive = 6;
			P6Consecutive = 2;
			CornersUL = 3;
			CornersUR = 3;
			CornersLL = 3;
			CornersLR = 3;
			P1Perfect = 7;
			P2Perfect = 7;
			P3Perfect = 7;
			P4Perfect = 6;
			P5Perfect = 5;
			P6Perfect = 2;
			break;

		case "l6s2":
			Total = 22;
			P1Consecutive = 7;
			P2Consecutive = 7;
			P3Consecutive = 7;
			P4Consecutive = 7;
			P5Consecutive = 6;
			P6Consecutive = 5;
			CornersUL = 3;
			CornersUR = 3;
			CornersLL = 3;
			CornersLR = 3;
			P1Perfect = 7;
			P2Perfect = 7;
			P3Perfect = 7;
			P4Perfect = 7;
			P5Perfect = 6;
			P6Perfect = 5;
			break;

		case "l6s3":
			Total = 25;
			P1Consecutive = 8;
			P2Consecutive = 8;
			P3Consecutive = 8;
			P4Consecutive = 8;
			P5Consecutive = 8;
			P6Consecutive = 8;
			CornersUL = 4;
			CornersUR = 4;
			CornersLL = 4;
			CornersLR = 4;
			P1Perfect = 8;
			P2Perfect = 8;
			P3Perfect = 8;
			P4Perfect = 8;
			P5Perfect = 8;
			P6Perfect = 8;
			break;

		// Highest filled row: every pattern target is 10 and every corner target is 5.
		case "l6s4":
			Total = 35;
			P1Consecutive = 10;
			P2Consecutive = 10;
			P3Consecutive = 10;
			P4Consecutive = 10;
			P5Consecutive = 10;
			P6Consecutive = 10;
			CornersUL = 5;
			CornersUR = 5;
			CornersLL = 5;
			CornersLR = 5;
			P1Perfect = 10;
			P2Perfect = 10;
			P3Perfect = 10;
			P4Perfect = 10;
			P5Perfect = 10;
			P6Perfect = 10;
			break;

		// Rank 7 rows set nothing, so setGoals saves whatever values the fields already hold; a
		// key that matches no case behaves the same way.
		case "l7s0":
			break;

		case "l7s1":
			break;

		case "l7s2":
			break;

		case "l7s3":
			break;

		case "l7s4":
			break;

		}

		// Current goal values start at 0

		PlayerPrefs.SetInt ("CurrentCornersUL", 0);
		PlayerPrefs.SetInt ("CurrentCornersUR", 0);
		PlayerPrefs.SetInt ("CurrentCornersLL", 0);
		PlayerPrefs.SetInt ("CurrentCornersLR", 0);
		PlayerPrefs.SetInt ("CurrentTotal", 0);
		PlayerPrefs.SetInt ("CurrentP1Consecutive", 0);
		PlayerPrefs.SetInt ("CurrentP1Perfect", 0); 

		// Total is saved for every row; the other goals start at 0 and are overwritten below only
		// when enabled. Example: l3s2 saves Total 9, the P1 and corner targets because stripes is
		// 2, and P2 and P3 because rank is 3, while P4 to P6 stay 0.
		PlayerPrefs.SetInt ("GoalTotal", Total);
		PlayerPrefs.SetInt ("GoalP1Consecutive", 0);
		PlayerPrefs.SetInt ("GoalP1Perfect", 0); 
		PlayerPrefs.SetInt ("GoalCornersUL", 0); 
		PlayerPrefs.SetInt ("GoalCornersUR", 0); 
		PlayerPrefs.SetInt ("GoalCornersLL", 0);
		PlayerPrefs.SetInt ("GoalCornersLR", 0); 

		PlayerPrefs.SetInt ("GoalP2Consecutive", 0); 
		PlayerPrefs.SetInt ("GoalP2Perfect", 0); 
		PlayerPrefs.SetInt ("GoalP3Consecutive", 0);
		PlayerPrefs.SetInt ("GoalP3Perfect", 0); 
		PlayerPrefs.SetInt ("GoalP4Consecutive", 0);
		PlayerPrefs.SetInt ("GoalP4Perfect", 0); 
		PlayerPrefs.SetInt ("GoalP5Consecutive", 0);
		PlayerPrefs.SetInt ("GoalP5Perfect", 0); 
		PlayerPrefs.SetInt ("GoalP6Consecutive", 0);
		PlayerPrefs.SetInt ("GoalP6Perfect", 0); 


		// One or more stripes enables the P1 and corner goals; their progress counters were
		// already reset above in every case.
		if (userstripes >= 1) {

			PlayerPrefs.SetInt ("GoalP1Consecutive",P1Consecutive);
			PlayerPrefs.SetInt ("GoalP1Perfect",P1Perfect);
			PlayerPrefs.SetInt ("GoalCornersUL",CornersUL);
			PlayerPrefs.SetInt ("GoalCornersUR",CornersUR);
			PlayerPrefs.SetInt ("GoalCornersLL",CornersLL);
			PlayerPrefs.SetInt ("GoalCornersLR",CornersLL);
		}


		// Each rank step enables one more pattern pair and resets its progress; below that rank
		// the CurrentPn keys are left as they were.
		if (userrank >= 2) {

			PlayerPrefs.SetInt ("CurrentP2Consecutive", 0);
			PlayerPrefs.SetInt ("CurrentP2Perfect", 0);

			PlayerPrefs.SetInt ("GoalP2Consecutive", P2Consecutive);
			PlayerPrefs.SetInt ("GoalP2Perfect", P2Perfect);
		}

		if (userrank >= 3) {

			PlayerPrefs.SetInt ("CurrentP3Consecutive", 0);
			PlayerPrefs.SetInt ("CurrentP3Perfect", 0);

			PlayerPrefs.SetInt ("GoalP3Consecutive", P3Consecutive);
			PlayerPrefs.SetInt ("GoalP3Perfect", P3Perfect);

		}

		if (userrank >= 4) {

			PlayerPrefs.SetInt ("CurrentP4Consecutive", 0);
			PlayerPrefs.SetInt ("CurrentP4Perfect", 0);

			PlayerPrefs.SetInt ("GoalP4Consecutive", P4Consecutive);
			PlayerPrefs.SetInt ("GoalP4Perfect", P4Perfect);
		}

		if (userrank >= 5) {

			PlayerPrefs.SetInt ("CurrentP5Consecutive", 0);
			PlayerPrefs.SetInt ("CurrentP5Perfect", 0);

			PlayerPrefs.SetInt ("GoalP5Consecutive", P5Consecutive);
			PlayerPrefs.SetInt ("GoalP5Perfect", P5Perfect);
		}

		if (userrank >= 6) {

			PlayerPrefs.SetInt ("CurrentP6Consecutive", 0);
			PlayerPrefs.SetInt ("CurrentP6Perfect", 0);

			PlayerPrefs.SetInt ("GoalP6Consecutive", P6Consecutive);
			PlayerPrefs.SetInt ("GoalP6Perfect", P6Perfect);
			}

		// Clearing the flag makes the next Awake reload these goals through getGoals instead of
		// regenerating them.
		PlayerPrefs.SetInt ("Level Beginner", 0);

	}

	// Called in awake function, get goals and place in specific variables to be loaded to UI

	public void getGoals () {

		// Reads back the targets saved by setGoals using the same stripe and rank gates; a skipped
		// field keeps its earlier value, and a missing key reads as 0.
		Total = PlayerPrefs.GetInt ("GoalTotal");
	
		if (userstripes >= 1) {

			CornersUL = PlayerPrefs.GetInt ("GoalCornersUL");
			CornersUR = PlayerPrefs.GetInt ("GoalCornersUR");
			CornersLL = PlayerPrefs.GetInt ("GoalCornersLL");
			CornersLR = PlayerPrefs.GetInt ("GoalCornersLR");

			P1Perfect = PlayerPrefs.GetInt ("GoalP1Perfect");
			P1Consecutive = PlayerPrefs.GetInt ("GoalP1Consecutive");

		}

		if (userrank >= 2) {

			P2Consecutive = PlayerPrefs.GetInt ("GoalP2Consecutive");
			P2Perfect = PlayerPrefs.GetInt ("GoalP2Perfect");
		}

		if (userrank >= 3) {

			P3Consecutive = PlayerPrefs.GetInt ("GoalP3Consecutive");
			P3Perfect = PlayerPrefs.GetInt ("GoalP3Perfect");
		}

		if (userrank >= 4) {

			P4Consecutive = PlayerPrefs.GetInt ("GoalP4Consecutive");
			P4Perfect = PlayerPrefs.GetInt ("GoalP4Perfect");
		}

		if (userrank >= 5) {

			P5Consecutive = PlayerPrefs.GetInt ("GoalP5Consecutive");
			P5Perfect = PlayerPrefs.GetInt ("GoalP5Perfect");
		}

		if (userrank >= 6) {

			P6Consecutive = PlayerPrefs.GetInt ("GoalP6Consecutive");
			P6Perfect = PlayerPrefs.GetInt ("GoalP6Perfect");
		}

	}


	void Start () {
	}

	void Update () {
	}
}
