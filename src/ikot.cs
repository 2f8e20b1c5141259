using UnityEngine;
using UnityEngine.UI;

public class ikot : MonoBehaviour {

	public Animator animator;
	// Use this for initialization
	void Start () {
		
	}

	public void Ploop () {

		// Fires the "Go" trigger; the animator controller must define a trigger with this name.
		animator.SetTrigger ("Go");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
