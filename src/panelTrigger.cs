/*
 * Clicks on this collider call tft.addOne while switchOn is true; disableTrigger stops further
 * clicks.
 */
using UnityEngine;

public class panelTrigger : MonoBehaviour {

	public trainingFirstText tft;


	void OnMouseDown () {

		Debug.Log ("eto ba yun");
		if (tft.switchOn == true) {
			tft.addOne ();

		}
	}

	public void disableTrigger () {



		GetComponent<Collider> ().enabled = false;

	}
}
