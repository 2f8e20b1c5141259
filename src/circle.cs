/*
 * Drives one board cell. A mouse click becomes a hit, a miss or a win on whichever controller the
 * active scene uses, and the cell colours and numbers its child Text from flags the controllers
 * set. gamePlay and gameplaytut set activated, jackpot, winRe and varNum and flip this cell's
 * Animator bools. The cell reports back through boardWon, minusTries and makeImperfect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class circle : MonoBehaviour
{
    /// <summary>
    /// Text colours chosen in Start and Update: red or green for activated and jackpot cells,
    /// depending on winRe, and grey for the rest.
    /// </summary>
    private Color red = new Color32(171, 94, 78, 249);
    private Color grey = new Color32(150, 147, 136, 150);
    private Color green = new Color32(120, 159, 113, 249);

    public int permanentOrder;
    public int orderPosition;
    public bool activated;
    public bool jackpot;
    public bool winRe;
    public int instanceCount;
    public Animator animator;
    private Button underBtn;
    /// <summary>
    /// Set by the first click on a plain cell, so later clicks on it cost no further tries;
    /// setAlive and winPrep clear it.
    /// </summary>
    private bool hasBeenClicked;
    /// <summary>
    /// Step count written by the controllers' reAnimate recap; zero means the Text keeps its
    /// existing content.
    /// </summary>
    public int varNum;

    /// <summary>
    /// Fetches the Animator from this GameObject before using it, so the field is filled even if
    /// nothing assigned it.
    /// </summary>
    public void makeInactive()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("isActive", false);
    }


    /// <summary>
    /// Uses the animator field as it stands, so it needs that field set beforehand, for example by
    /// makeInactive.
    /// </summary>
    public void defAll()
    {
        animator.SetBool("isFound", false);
        animator.SetBool("isError", false);
        animator.SetBool("isActive", false);
    }

    public void defDeads()
    {
    }


    void OnMouseDown()
    {
        buttonAction();
    }

    /// <summary>
    /// Picks the controller by the active scene's name and applies the same rules to it; in any
    /// other scene a click does nothing. While the controller's disableClick is set, the click is
    /// only logged.
    /// </summary>
    void buttonAction()
    {
        Scene active = SceneManager.GetActiveScene();
        if (active.name == "gameboard")
        {
            gamePlay gp = FindObjectOfType<gamePlay>();
            if (!gp.disableClick)
            {
                // Jackpot is tested before activated, so a cell flagged as both counts as a win.
                if (jackpot)
                {
                    gp.boardWon();
                }
                else if (activated)
                {
                    Debug.Log("Found One!");
                    animator.SetBool("isFound", true);
                }
                else
                {
                    // A plain cell costs one try only once: the error animation, minusTries and
                    // makeImperfect all run on the first click, and hasBeenClicked blocks the
                    // rest.
                    if (!hasBeenClicked)
                    {
                        animator.SetBool("isError", true);
                        animator.SetBool("isActive", false);
                        gp.minusTries();
                        hasBeenClicked = true;
                        gp.makeImperfect();
                    }
                }
            }
            else if (gp.disableClick)
            {
                Debug.Log("clicked while disabled");
            }
        }
        else if (active.name == "tutorialboard")
        {
            gameplaytut gp = FindObjectOfType<gameplaytut>();
            if (!gp.disableClick)
            {
                if (jackpot)
                {
                    gp.boardWon();
                }
                else if (activated)
                {
                    Debug.Log("Found One!");
                    animator.SetBool("isFound", true);
                }
                else
                {
                    if (!hasBeenClicked)
                    {
                        animator.SetBool("isError", true);
                        animator.SetBool("isActive", false);
                        gp.minusTries();
                        hasBeenClicked = true;
                        gp.makeImperfect();
                    }
                }
            }
            else if (gp.disableClick)
            {
                Debug.Log("clicked while disabled");
            }
        }
    }

    /// <summary>
    /// Lets a cell be penalised again on its next wrong click.
    /// </summary>
    public void setAlive()
    {
        hasBeenClicked = false;
        animator.SetBool("isDead", false);
    }

    public void winPrep()
    {
        hasBeenClicked = false;
        animator.SetBool("wiWin", false);
    }


    /// <summary>
    /// Maps 1 to rePass, 2 to reInt and 3 to reDet; any other value leaves the Animator unchanged.
    /// </summary>
    public void recap(int type)
    { //1 pass //2 interject //3 detuct
        if (type == 1)
        {
            animator.SetBool("rePass", true);
        }
        else if (type == 2)
        {
            animator.SetBool("reInt", true);
        }
        else if (type == 3)
        {
            animator.SetBool("reDet", true);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Text number = GetComponentInChildren<Text>();

        // A winRe cell turns green only when it is activated or jackpot; plain cells stay grey at
        // size 55 even during a win recap.
        if (activated || jackpot)
        {
            if (winRe)
            {
                number.color = green;
            }
            else
            {
                number.color = red;
            }

        }
        else if (!activated)
        {
            number.color = grey;
            number.fontSize = 55;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Text number = GetComponentInChildren<Text>();
        // Re-reads the flags every frame, because reAnimate sets winRe and varNum after Start has
        // already run.
        if (varNum != 0)
        {
            number.text = varNum.ToString();
        }
        if (activated || jackpot)
        {
            if (winRe)
            {
                number.color = green;
            }
            else
            {
                number.color = red;
            }

        }
        else if (!activated)
        {
            number.color = grey;
            number.fontSize = 55;
        }
    }
}
