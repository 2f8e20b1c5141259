/*
 * Runs one game-board round. startGame arms the board, and quickActivate then steps through order
 * positions 1 to 81, playing each cell's animation and sound. A jackpot cell, or a third wrong
 * click, detonates the board: the first time it replays the round, the second time it ends in a
 * loss recap. A click on the jackpot wins. Both endings store results in PlayerPrefs and run
 * reAnimate, which numbers every cell. The fields i, paused, pauseNumber and inSequence are shared
 * by the coroutines and by backPressed and cg, which pause and resume playback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gamePlay : MonoBehaviour
{
    public insertNumberPattern inPattern;
    public levelManager lm;
    public postpanel pP;
    public ikot ikots;
    /// <summary>
    /// Copy of the "AudioOnOff" preference; blips play only when it is 1.
    /// </summary>
    private int audioSwitch;

    private bool cntn;

    /// <summary>
    /// Copied from insertNumberPattern when a recap starts.
    /// </summary>
    public int nip;
    public bool hasRepeated;


    public AudioSource blip1;
    public AudioSource blip2;

    /// <summary>
    /// Phase 0 lasts about 5.5 seconds: the message panel is raised and clicks are enabled before
    /// any cell plays.
    /// </summary>
    IEnumerator startGame()
    {

        audioSwitch = PlayerPrefs.GetInt("AudioOnOff");
        inSequence = 0;
        yield return new WaitForSeconds(0.5f);
        resetAllCircles();
        cntn = true;
        paused = false;
        showMessagePanel(0);
        // Playback restarts at position 1 unless quickActivate is resuming a pause.
        i = 1;
        disableClick = false;
        yield return new WaitForSeconds(5);
        // From here a back press pauses playback instead of stopping the whole sequence.
        inSequence = 1;
        StartCoroutine(quickActivate());
        
    }

    /// <summary>
    /// Also refills errors to 3, so each replay of the round allows three wrong clicks again.
    /// </summary>
    public void resetAllCircles()
    {
        errors = 3;
        Debug.Log("reset na");
        circle[] circles = FindObjectsOfType<circle>();
        foreach (var circle in circles)
        {
            circle.gameObject.GetComponentInChildren<Animator>().SetBool("isFound", false);
            circle.gameObject.GetComponentInChildren<Animator>().SetBool("isError", false);
            circle.gameObject.GetComponentInChildren<Animator>().SetBool("isActive", false);
        }

    }

    /// <summary>
    /// Each pass of the outer loop handles one order position, and each matching cell takes 0.8
    /// seconds. The loop ends after 81, when cntn is false, or when paused is seen, which records
    /// the position reached.
    /// </summary>
    IEnumerator quickActivate()
    {
        Debug.Log("current pause number is = " + pauseNumber);
        // When a pause is already set on entry, playback resumes from the stored position.
        if (paused)
        {
            i = pauseNumber;
        }

        while (i <= 81)
        {
            // Cells are looked up again on every position, and every cell whose orderPosition
            // equals i is played in turn.
            circle[] circles = FindObjectsOfType<circle>();
            if (cntn == true && !paused)
            {
                foreach (var circle in circles)
                {
                    if (circle.orderPosition == i)
                    {

                        // Reaching the jackpot in playback detonates the board; boardDetonated
                        // stops this behaviour's coroutines.
                        if (circle.jackpot)
                        {
                            boardDetonated();
                            yield return new WaitForSeconds(.8f);
                        }
                        else
                        if (circle.activated)
                        {
                            if (audioSwitch == 1)
                            {
                                blip2.Play();
                            }
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("isActive", true);
                            yield return new WaitForSeconds(.8f);
                        }
                        else
                        {
                            if (audioSwitch == 1)
                            {
                                blip1.Play();
                            }
                            // Plain cells play no animation of their own here, only the blip and
                            // ikots.Ploop.
                            ikots.Ploop();
                            yield return new WaitForSeconds(.8f);

                        }
                    }
                }
                i++;
            }
            else
            {
                if (cntn == false)
                {
                    break;
                }
                else if (paused)
                {
                    pauseNumber = i;
                    Debug.Log("broken at iteration" + pauseNumber);
                    break;
                }
            }
        }
        // A paused exit leaves level progression to a later resume; any other exit calls midLevel.
        if (!paused)
        {
            lm.midLevel();
        }
    }

    /// <summary>
    /// Replays the board in order and writes a running count into each cell's varNum. p grows by
    /// one on each plain cell and restarts at 1 after each activated or jackpot cell. For example,
    /// with plain cells at positions 1 and 2 and an activated cell at 3, the cells show 1, 2 and 3,
    /// and p becomes 1 again.
    /// </summary>
    IEnumerator reAnimate(string worl)
    {
        nip = inPattern.nip;
        disableClick = true;
        int i = 1;
        int p = 1;
        while (i <= 81)
        {
            circle[] circles = FindObjectsOfType<circle>();

            if (worl == "lose")
            {
                foreach (var circle in circles)
                {
                    if (circle.orderPosition == i)
                    {

                        if (circle.jackpot)
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("reDet", true);
                            circle.varNum = p;
                            // Mutates the caller's loop variable below: i = 81 followed by i++
                            // makes 82, so a loss recap stops at the jackpot.
                            p = 1;
                            yield return new WaitForSeconds(.1f);
                            pP.panelZ();
                            i = 81;
                        }
                        else if (circle.activated)
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("reInt", true);
                            circle.varNum = p;
                            p = 1;
                            yield return new WaitForSeconds(.05f);
                        }
                        else
                        {
                            // The plain cell at position 81 is not numbered in a loss recap;
                            // continue moves on to the next cell, and i still advances.
                            if (i == 81)
                            {
                                continue;
                            }
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("rePass", true);
                            circle.varNum = p;
                            p++;
                            yield return new WaitForSeconds(.05f);
                        }
                    }
                }
                i++;
            }
            else if (worl == "win")
            {
                foreach (var circle in circles)
                {
                    if (circle.orderPosition == i)
                    {

                        // Turns every visited cell's text green through circle.Update.
                        circle.winRe = true;
                        if (circle.jackpot)
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("recapWinwin", true);
                            circle.varNum = p;
                            p = 1;
                            yield return new WaitForSeconds(.005f);
                        }
                        else if (circle.activated)
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("wiAct", true);
                            circle.varNum = p;
                            p = 1;
                            yield return new WaitForSeconds(.05f);
                        }
                        else
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("rePass", true);
                            circle.varNum = p;
                            p++;
                            yield return new WaitForSeconds(.05f);
                        }
                    }
                }
                // The post panel is raised once, after position 81 has been handled.
                if (i == 81)
                {
                    pP.panelZ();
                }
                i++;
            }

        }
    }

    /// <summary>
    /// Phase 2 makes backPressed do nothing from here on.
    /// </summary>
    public void boardWon()
    {
        inSequence = 2;
        boardWinAnimation();
        resetAllCircles();
        showMessagePanel(2);

    }

    public void boardDetonated()
    {
        inSequence = 2;
        boardKillAnimation();
        disableClick = true;
        resetAllCircles();
        StopAllCoroutines();
        // One retry per round: the first detonation replays startGame, and the second goes to the
        // loss recap through message 4.
        if (!hasRepeated)
        {
            hasRepeated = true;
            makeImperfect();
            StartCoroutine(startGame());
        }
        else
        {
            showMessagePanel(4);
        }
    }

    /// <summary>
    /// The counter limits the bool change to the first 81 cells returned, in the order
    /// FindObjectsOfType gives them.
    /// </summary>
    public void boardKillAnimation()
    {
        circle[] circles = FindObjectsOfType<circle>();
        int i = 1;
        foreach (var circle in circles)
        {
            if (i <= 81)
            {
                circle.gameObject.GetComponentInChildren<Animator>().SetBool("isDead", true);
                i++;
            }
            else { break; }
        }

    }

    public void boardWinAnimation()
    {
        circle[] circles = FindObjectsOfType<circle>();
        int i = 1;
        foreach (var circle in circles)
        {
            if (i <= 81)
            {
                circle.gameObject.GetComponentInChildren<Animator>().SetBool("wiWin", true);
                i++;
            }
            else { break; }
        }
    }


    /// <summary>
    /// 0 raises the intro panel, 2 ends with a win and 4 with a loss; 1, 3 and any other value do
    /// nothing.
    /// </summary>
    public void showMessagePanel(int messageType)
    {
        messagePanel mp = FindObjectOfType<messagePanel>();
        switch (messageType)
        {

            case 0:
                mp.animator.SetBool("panelOn", true);

                break;
            case 1:
                break;
            // Stops playback before starting the win recap, so the two never run together.
            case 2:
                PlayerPrefs.SetInt("Correct", 1);
                disableClick = true;
                StopAllCoroutines();
                updateGoals();
                StartCoroutine(reAnimate("win"));

                break;

            case 3:
                break;
            // No StopAllCoroutines here, because boardDetonated, the only shown caller, has
            // already called it.
            case 4:
                PlayerPrefs.SetInt("Correct", 0);
                updateGoals();
                StartCoroutine(reAnimate("lose"));

                break;

        }
    }

    /// <summary>
    /// Saves the board index and corner of the round just played under "Last Board" and "Last
    /// Corner".
    /// </summary>
    public void updateGoals()
    {
        boardPattern bp = FindObjectOfType<boardPattern>();
        PlayerPrefs.SetInt("Last Board", bp.randomBoard);
        insertNumberPattern ip = FindObjectOfType<insertNumberPattern>();
        PlayerPrefs.SetInt("Last Corner", ip.corner);
    }

    /// <summary>
    /// Wrong clicks left; resetAllCircles refills it.
    /// </summary>
    public int errors = 3;
    /// <summary>
    /// With errors at 3, the first and second wrong clicks leave 2 and 1, and the third sets 0 and
    /// detonates the board.
    /// </summary>
    public void minusTries()
    {
        if (errors > 1)
        {
            errors--;
        }
        else
        {
            errors = 0;
            boardDetonated();
        }
    }
    public bool disableClick;
    /// <summary>
    /// Writes only when the flag is still 1, so repeated calls leave one log line.
    /// </summary>
    public void makeImperfect()
    {
        int perfect = PlayerPrefs.GetInt("PerfectBoard");

        if (perfect == 1)
        {
            PlayerPrefs.SetInt("PerfectBoard", 0);
            Debug.Log("Board is now imperfect");
        }
    }

    public void makePerfect()
    {
        PlayerPrefs.SetInt("PerfectBoard", 1);
        Debug.Log("Board is still perfect");
    }

    /// <summary>
    /// Read by quickActivate between positions, and not during the 0.8-second waits, so a pause
    /// takes effect at the next position.
    /// </summary>
    public bool paused;
    /// <summary>
    /// Current playback position, shared between startGame, quickActivate and cg.
    /// </summary>
    int i;
    public int pauseNumber;


    /// <summary>
    /// 0 is the intro wait, 1 is cell playback and 2 is the end of the round.
    /// </summary>
    public int inSequence = 0;
    /// <summary>
    /// Clicks stay disabled after any back press, whatever the phase.
    /// </summary>
    public void backPressed()
    {
        messagePanel mp = FindObjectOfType<messagePanel>();
        pausePanel pp = FindObjectOfType<pausePanel>();
        disableClick = true;
        switch (inSequence)
        {
            case 0:
                StopAllCoroutines();
                mp.animator.SetBool("panelPaused", true);
                pp.animator.SetBool("Paused", true);
                break;
            // Does not stop coroutines; quickActivate notices paused and saves pauseNumber itself.
            case 1:
                paused = true;
                pp.animator.SetBool("Paused", true);
                break;
            case 2:
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Public entry point that starts a fresh round.
    /// </summary>
    public void sg()
    {
        StartCoroutine(startGame());
    }


    

    /// <summary>
    /// Resumes playback from pauseNumber, or from the current cell when the old playback has not
    /// yet seen the pause; that playback is stopped first.
    /// </summary>
    public void cg()
    {
        paused = false;
        StopAllCoroutines();
        StartCoroutine(quickActivate());
    }
    // Start is called before the first frame update
    void Start()
    {
        // The board is initialised before startGame, whose first step waits 0.5 seconds before the
        // circles are reset.
        inPattern.initializeBoard();
        StartCoroutine(startGame());
        makePerfect();
        PlayerPrefs.SetInt("Just Promoted", 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
