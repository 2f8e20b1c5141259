/*
 * Picks the stripe display from the saved Player Stripes value at start; startAnim sets the
 * animator's shoGolz flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class stripeOrNoStripe : MonoBehaviour {

    private int theStripes;
    public Animator anim;

    void Start() {
        GameObject withStripes = GameObject.Find("withStripes");
        GameObject noStripes = GameObject.Find("NoStripes");
        GameObject numbersIn = GameObject.Find("numbersin");
        Text myText = numbersIn.GetComponent<Text> ();

        theStripes = PlayerPrefs.GetInt("Player Stripes");
        // The label shows one more than the stored count: a saved 2 displays 3.
        int displayStripes = theStripes + 1;

        if (theStripes == 0)
        {
            withStripes.SetActive(false);
        }
        else
        {
            noStripes.SetActive(false);
            myText.text = displayStripes.ToString(); 
        }
    }

    public void startAnim(){
        anim.SetBool("shoGolz", true);
    }

    void Update() {
    }
}
