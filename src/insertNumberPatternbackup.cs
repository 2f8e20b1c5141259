/*
 * Numbers the circles from 1, then walks positions 1 to 81 and logs a normal or winning blink
 * wherever the running sum of numberCombo gaps lands.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class insertNumberPatternbackup : MonoBehaviour {

	public allNumbersAndButton allnumbersandbutton;

	[SerializeField]
	private List<int> numberPattern;

	private int instanceCounter;

	[SerializeField]
	private int totalBlinks;

	[SerializeField]
	private int winningBlink;

	[SerializeField]
	private int nip;

	[SerializeField]
	private int nextInstance;


	private int blinkCount;

	[SerializeField]
	private bool laston;

	private int winMinus;

	// Use this for initialization

	public void initializeBoard(){

		// Positions follow whatever order FindObjectsOfType returns.
		circle[] allcircles = FindObjectsOfType<circle> ();

		int orderPosCount = 1;

		foreach (circle c in allcircles) {

			c.orderPosition = orderPosCount;
			orderPosCount++;

		}



	}

	public void placeNumberPattern () {

		allnumbersandbutton.createFullPattern ();

		numberPattern = allnumbersandbutton.numberCombo;
		totalBlinks = allnumbersandbutton.totalBlinks;
		winningBlink = allnumbersandbutton.mysteryCircle - 1;
		nip = allnumbersandbutton.nip;

		nextInstance = numberPattern [0];
		winMinus = winningBlink - 1;

		// After each hit, the next position adds the next gap. Example: gaps [2,3] with nip 2 give
		// a hit at 2; nextInstance becomes 5, the hit at 5 wraps the counter to 0, and the next
		// target is 7.
		for (int i = 1; i <=81 ; i++) {

			if (i != nextInstance && laston == true) {

				nextInstance = nextInstance + numberPattern [instanceCounter];
				Debug.Log ("next instance is : " + nextInstance);
				laston = false;
			}

			if (i == nextInstance) {

				// blinkCount counts from 0 while winMinus is mysteryCircle minus 2, so the winning
				// hit is blink number mysteryCircle minus 1.
				if (blinkCount == winMinus) {

					Debug.Log ("This is the winning blink. Insert winning Blink functions here");

				} else if (blinkCount != winMinus){

					Debug.Log ("This is a normal blink. Insert Blink Here");

				}

				// instanceCounter cycles from 0 to nip-1, so the gaps repeat.
				if (instanceCounter != nip) {

					instanceCounter++;
				}

				blinkCount++;

				Debug.Log ("Added total blinks =" + blinkCount + "instance count = " + instanceCounter);

				if (instanceCounter == nip) {
					instanceCounter = 0;
				}

				laston = true;

			}



		}




	}

	// Use this for initialization
	void Start () {

		initializeBoard ();
		placeNumberPattern ();

		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
