/*
 * Keeps this panel only for a saved level of 7 or above and deactivates it otherwise. showbbPanel
 * raises its isShown animator flag and clicking the panel clears it.
 */
using UnityEngine;

public class bbm : MonoBehaviour
{
    int playerlevel;

    public Animator bbAnim;

    // Start is called before the first frame update
    void Start()
    {
        playerlevel = PlayerPrefs.GetInt("Player Level");
        if (playerlevel < 7){
            gameObject.SetActive(false);
        }
    }

    public void showbbPanel(){
        bbAnim.SetBool("isShown", true);
    }
    public void hidebbPanel(){
        bbAnim.SetBool("isShown", false);

    }

    void OnMouseDown()
    {
        hidebbPanel();
    }
}
