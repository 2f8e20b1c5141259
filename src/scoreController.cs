using UnityEngine;

public class scoreController : MonoBehaviour {
	public Animator annie;
	void Start () {
		
	}
	
	/// <summary>
	/// Equal scores set neither flag; flags are only ever set true here, never cleared.
	/// </summary>
	public void setAnimation(int cs, int us)
	{
		// change animation here.
		Debug.Log("The CURSCORE IS" + cs+ ", the USCORE IS"+ us);
		if (cs < us) {
			annie.SetBool("isCorrect", true);
		} else if (us < cs) {
			annie.SetBool("isWrong", true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
