/*
 * Type 6 hides the Image; any other value indexes iconSprites and must be within its bounds.
 */
using UnityEngine;
using UnityEngine.UI;
public class imageFinder : MonoBehaviour {

	[SerializeField]
	private Sprite[] iconSprites;

	public void boardType (int btype) {

		Image img = GetComponent<Image>();

		if (btype == 6) {
			img.enabled = false;
		} else {
			img.sprite = iconSprites [btype];
		}
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
