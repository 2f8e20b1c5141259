/*
 * Writes the promotion message from saved progress: a stripe count of 0 announces the belt itself,
 * while 1 to 4 names the stripes earned.
 */
using UnityEngine;
using UnityEngine.UI;

public class beltOrStripes : MonoBehaviour
{
    int belt;
    
    int stripes;
    /// <summary>
    /// Starts with a blank entry so the 1-based level indexes the array directly, with level 1
    /// giving white.
    /// </summary>
    string[] belts = { "" , "white", "yellow", "green", "blue", "purple", "brown", "black"};
    
    
    // Start is called before the first frame update
    void Start()
    {
        belt = PlayerPrefs.GetInt("Player Level");
        stripes = PlayerPrefs.GetInt("Player Stripes");
        Text txt = GameObject.Find("newColor").GetComponent<Text>();
        if (stripes == 0){

            if (belt < 7){
                txt.text = "you are now a " + belts[belt] + " belt.";
            }
            else if (belt == 7){
                // Level 7 gets a longer congratulation at font size 86; any level above 7, or a
                // stripe count above 4, leaves the text unchanged.
                txt.text = "congratulations, you are now a " + belts[belt] + " belt.";
                txt.fontSize = 86;
            }
        }
        else if (stripes == 1){
            txt.text = "one stripe";
        }
        else if (stripes == 2){
            txt.text = "two stripes";
        }
        else if (stripes == 3){
            txt.text = "three stripes";
        }
        else if (stripes == 4){
            txt.text = "four stripes";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
