/*
 * Tutorial copy of the game-board controller. It uses the same cell playback, click rules, one
 * retry and recap as gamePlay, but with no audio setting and no level hand-off. Blips always play,
 * and the tutorial recap waits longer between cells. Playback marks a pause at each activated
 * cell, then continues at once from the next position through showInstructionP, which starts a new
 * quickActivate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameplaytut : MonoBehaviour
{
    public insertNumberPattern inPattern;
    public levelManager lm;
    public postpanel pP;
    public ikot ikots;

    private bool cntn;

    public int nip;
    
    public AudioSource blip1;
    public AudioSource blip2;

    /// <summary>
    /// Unlike gamePlay, i is not reset here; quickActivate sets it from paused on entry.
    /// </summary>
    IEnumerator startGame()
    {
        yield return new WaitForSeconds(0.5f);
        resetAllCircles();
        cntn = true;
        paused = false;
        showMessagePanel(0);
        disableClick = false;
        yield return new WaitForSeconds(5);

        StartCoroutine(quickActivate());

    }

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
    /// Starts at position 1, or at pauseNumber when resuming, and clears paused so the loop can
    /// run.
    /// </summary>
    IEnumerator quickActivate()
    {

        if (!paused)
        {
            i = 1;
        }
        else if (paused)
        {
            i = pauseNumber;
            paused = false;
        }

        while (i <= 81)
        {
            circle[] circles = FindObjectsOfType<circle>();
            if (cntn == true && !paused)
            {
                foreach (var circle in circles)
                {
                    if (circle.orderPosition == i)
                    {

                        if (circle.jackpot)
                        {
                            boardDetonated();
                            yield return new WaitForSeconds(.8f);
                        }
                        else
                        if (circle.activated)
                        {
                            blip2.Play();
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("isActive", true);
                            // Every activated cell sets the pause flag and records its position;
                            // the next pass of the loop sees it and hands over to
                            // showInstructionP.
                            paused = true;
                            pauseNumber = i;
                            yield return new WaitForSeconds(.8f);
                        }
                        else
                        {
                            blip1.Play();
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
                    
                    Debug.Log("broken at iteration" + pauseNumber);
                    showInstructionP();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The position stored is the activated cell's own, so the increment makes playback resume just
    /// after it.
    /// </summary>
    public void showInstructionP()
    {
        pauseNumber++;
        StartCoroutine(quickActivate());
    }

    /// <summary>
    /// Same numbering rules as gamePlay.reAnimate, with slower steps of 0.5 seconds for a loss and
    /// 0.02 seconds for a win.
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
                            p = 1;
                            yield return new WaitForSeconds(.1f);
                            pP.panelZ();
                            // Together with the i++ below, this ends the loss recap at the
                            // jackpot.
                            i = 81;
                        }
                        else if (circle.activated)
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("reInt", true);
                            circle.varNum = p;
                            p = 1;
                            yield return new WaitForSeconds(.5f);
                        }
                        else
                        {
                            // The plain cell at position 81 is left unnumbered in a loss recap.
                            if (i == 81)
                            {
                                continue;
                            }
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("rePass", true);
                            circle.varNum = p;
                            p++;
                            yield return new WaitForSeconds(.5f);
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
                            yield return new WaitForSeconds(.02f);
                        }
                        else
                        {
                            circle.gameObject.GetComponentInChildren<Animator>().SetBool("rePass", true);
                            circle.varNum = p;
                            p++;
                            yield return new WaitForSeconds(.02f);
                        }
                    }
                }
                if (i == 81)
                {
                    pP.panelZ();
                }
                i++;
            }

        }
    }

    /// <summary>
    /// Has no phase field to set, unlike gamePlay.
    /// </summary>
    public void boardWon()
    {
        boardWinAnimation();
        resetAllCircles();
        showMessagePanel(2);

    }

    /// <summary>
    /// The first detonation replays the tutorial round, and the second ends it with the loss recap.
    /// </summary>
    public void boardDetonated()
    {
        boardKillAnimation();
        disableClick = true;
        resetAllCircles();
        StopAllCoroutines();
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
            case 2:
                PlayerPrefs.SetInt("Correct", 1);
                disableClick = true;
                StopAllCoroutines();
                updateGoals();
                StartCoroutine(reAnimate("win"));

                break;

            case 3:
                break;
            case 4:
                PlayerPrefs.SetInt("Correct", 0);
                updateGoals();
                StartCoroutine(reAnimate("lose"));

                break;

        }
    }

    public void updateGoals()
    {
        boardPattern bp = FindObjectOfType<boardPattern>();
        PlayerPrefs.SetInt("Last Board", bp.randomBoard);
        insertNumberPattern ip = FindObjectOfType<insertNumberPattern>();
        PlayerPrefs.SetInt("Last Corner", ip.corner);
    }

    public int errors = 3;
    /// <summary>
    /// The third wrong click after a reset detonates the board.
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
    public bool hasRepeated;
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

    public bool paused;
    int i;
    /// <summary>
    /// Private here; only quickActivate and showInstructionP touch it.
    /// </summary>
    private int pauseNumber;


    // Start is called before the first frame update
    void Start()
    {
        // The board is initialised first so that startGame plays a filled board.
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
