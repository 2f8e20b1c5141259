using UnityEngine;
using UnityEngine.UI;

public class labelChange : MonoBehaviour {

	private int userrank;
	// Use this for initialization
	void Start () {
		
		userrank = PlayerPrefs.GetInt ("Player Level");
		Text currentText = GetComponent<Text>();


		// Rank 7 has no stripe label, so the text is cleared.
		if (userrank == 7) {
			currentText.text = string.Empty;
		} 

	}

	// Update is called once per frame
	void Update () {
		
	}
}
