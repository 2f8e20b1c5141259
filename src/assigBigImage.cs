/*
 * Shows the sprite for the saved level on the bigImage object; levels are stored from 1, so level
 * 1 picks bImage[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class assigBigImage : MonoBehaviour
{


    public Sprite[] bImage;
    public int theLevel;
    void Start()
    {
        theLevel = PlayerPrefs.GetInt("Player Level");
        theLevel = theLevel - 1;
        Image ima = GameObject.Find("bigImage").GetComponent<Image>();
        ima.sprite = bImage[theLevel];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
