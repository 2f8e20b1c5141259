/*
 * Unpauses or leaves the game: resumeGame re-enables clicks and, depending on gameplay.inSequence,
 * clears the pause animator flags and calls sg or cg; quitGame loads "homepage" through
 * levelManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class pausePanel : MonoBehaviour
{
    public gamePlay gameplay;
    public Animator animator;
    public Animator messagepanela;
    public levelManager lm;

    // Use this for initialization
    void Start()
    {

    }

    public void resumeGame()
    {
        gameplay.disableClick = false;
        // With inSequence outside 0 and 1, only disableClick is cleared; both pause flags stay
        // set.
        if (gameplay.inSequence == 0)
        {
            messagepanela.SetBool("panelPaused", false);
            animator.SetBool("Paused", false);
            gameplay.sg();
        }
        else if (gameplay.inSequence == 1)
        {
            gameplay.cg();
            animator.SetBool("Paused", false);
        }
    }

    public void quitGame()
    {
        lm.LoadLevel("homepage");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
