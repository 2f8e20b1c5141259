/*
 * Sets up a board of circle objects: initializeBoard inserts the board pattern, picks a random
 * grid start corner and axis, then marks circles from the pattern that allNumbersAndButton
 * generates. The circle whose orderPosition equals the winning blink becomes the jackpot, and the
 * other blink positions are activated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class insertNumberPattern : MonoBehaviour {

	public allNumbersAndButton allnumbersandbutton;
	public boardPattern boardpattern;

	[SerializeField]
	private List<int> numberPattern;

	[SerializeField]
	private int totalBlinks;

	public int nip;

	[SerializeField]
	private int nextInstance;

	[SerializeField]
	private int winMinus;

	public int winningPosition;

	public int corner;

	// Use this for initialization


	public void initializeBoard(){
		
		boardpattern.checkAndInsertBoardPattern ();
		setGridDirection ();
		placeNumberPattern ();

	}

	public void clickType (int cT) {

		if (cT == 0) {
			Debug.Log ("Detonator found");
		} else if (cT == 1) {
			Debug.Log ("Pattern part found");
		} else if (cT == 2) {
			Debug.Log ("Wrong click foo");
		}

	}

	public void placeNumberPattern () {

		// createFullPattern must run first so that numberCombo, allBlinkNumbers and the winning
		// blink are current; an empty numberCombo makes the index below throw.
		allnumbersandbutton.createFullPattern ();

		numberPattern = allnumbersandbutton.numberCombo;
		totalBlinks = allnumbersandbutton.totalBlinks;
		winningPosition = allnumbersandbutton.winningBlink;
		nip = allnumbersandbutton.nip;

		nextInstance = numberPattern [0];

		List<int> blinkNumbers = allnumbersandbutton.allBlinkNumbers;

		circle[] allcircles = FindObjectsOfType<circle> ();

		// Every circle is compared with every blink number; flags are only set to true here and
		// never cleared.
		foreach (circle c in allcircles) {

			foreach (int blink in blinkNumbers) {

				if (c.orderPosition == blink) {


					if (c.orderPosition == winningPosition) {

						c.jackpot = true;

					} else {

						c.activated = true;

					}


				}


			} 

		}

	}

	public void setGridDirection () {

		GridLayoutGroup myGlg = GetComponent<GridLayoutGroup> ();

		// Integer Random.Range excludes its maximum, so corner is 1 to 4 and axis is 1 or 2, and
		// each branch below can be reached.
		corner = Random.Range (1, 5);

		int axis = Random.Range (1, 3);

		//1 (upper left) , 2 (upper right), 3 (lower left), 4 (lower right)

		if (corner == 1) {
			myGlg.startCorner = GridLayoutGroup.Corner.UpperLeft;
		} else if (corner == 2) {
			myGlg.startCorner = GridLayoutGroup.Corner.UpperRight;
		} else if (corner == 3) {
			myGlg.startCorner = GridLayoutGroup.Corner.LowerLeft;
		} else if (corner == 4) {
			myGlg.startCorner = GridLayoutGroup.Corner.LowerRight;
		}

		// 1 (horizontal) or 2 (vertical)

		if (axis == 1) {
			myGlg.startAxis = GridLayoutGroup.Axis.Horizontal;
		} else if (axis == 2) {
			myGlg.startAxis = GridLayoutGroup.Axis.Vertical;
		}


	}
}
