/*
 * Paints the belt image and its stripes from the saved level and stripe count, once at Start,
 * after both values are read into fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class belt : MonoBehaviour
{
    /// <summary>
    /// Each colour below belongs to one level, from white for 1 through black for 7; the Color32
    /// ones share an alpha of 249 out of 255.
    /// </summary>
    Color white = new Vector4 (249, 248,24, 1);
    Color yellow = new Color32(242,241,142,249);
    Color green = new Color32(120, 159, 113, 249);
    Color blue = new Color32(94,113,155,249);
    Color purple = new Color32(130,104,132,249);
    Color brown = new Color32(94,92,87,249);
    Color black = new Color32(62,62,62,249);
    int level;
    int stripes;
   
    
    // Start is called before the first frame update
    void Start()
    {
        
        level = PlayerPrefs.GetInt("Player Level");
        stripes = PlayerPrefs.GetInt("Player Stripes");
      
        addColors();
        addStripes();
    }

    

    /// <summary>
    /// A level outside 1 to 7 leaves the Beltcolor image with whatever colour it already had.
    /// </summary>
    public void addColors(){
        Image ima = GameObject.Find("Beltcolor").GetComponent<Image>();
        if (level == 1){
            ima.color = white;
        }
        else if (level == 2){
            ima.color = yellow;
        }
        else if (level == 3){
            ima.color = green;
        }
        else if (level == 4){
            ima.color = blue;
        }
        else if (level == 5){
            ima.color = purple;
        }
        else if (level == 6){
            ima.color = brown;
        }
        else if (level == 7){
            ima.color = black;
        }
       
    }
    /// <summary>
    /// Enables the first N stripe images for N from 1 to 4, so 2 lights FirstStripe and
    /// SecondStripe. It only turns images on, so any other count, 0 included, leaves them as set in
    /// the scene.
    /// </summary>
    public void addStripes(){
        Image ima1 = GameObject.Find("FirstStripe").GetComponent<Image>();
        Image ima2 = GameObject.Find("SecondStripe").GetComponent<Image>();
        Image ima3 = GameObject.Find("ThirdStripe").GetComponent<Image>();
        Image ima4 = GameObject.Find("FourthStripe").GetComponent<Image>();

        
        if (stripes == 1 ){
            ima1.enabled = true;
        }
        else if (stripes == 2){
            ima1.enabled = true;
            ima2.enabled = true;
        }
        else if (stripes == 3){
            ima1.enabled = true;
            ima2.enabled = true;
            ima3.enabled = true;
        }
        else if (stripes == 4){
            ima1.enabled = true;
            ima2.enabled = true;
            ima3.enabled = true;
            ima4.enabled = true;
        }
    }
    void Update()
    {
    
    }
}
