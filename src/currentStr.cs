/*
 * Fills three Text objects that show the player's streak, choosing their content from the active
 * scene. On "midboard" the values come from a statUpdate component. On "gameboard" they come from
 * the "CurrentStreak" preference. The "setTransferSource" and "Just Promoted" preferences decide
 * whether the current streak and the plus/minus line appear and which Animator bool is raised.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class currentStr : MonoBehaviour
{
    private Color red = new Color32(171, 94, 78, 249);

    private int curr;
    private int currentStreak;
    private int updatedStreak;
    public Animator anim;
    public int lastBoard;
    /// <summary>
    /// Copy of the "Just Promoted" preference: 1 after a promotion, 0 otherwise.
    /// </summary>
    int fromPromotion;
    /// <summary>
    /// Copy of "setTransferSource"; only 1 and 0 have branches, and any other value leaves the
    /// current and plus/minus texts untouched.
    /// </summary>
    int transferSource;

    void Start()
    {
        transferSource = PlayerPrefs.GetInt("setTransferSource");
        Scene active = SceneManager.GetActiveScene();
        GameObject c = GameObject.Find("Current");
        Text curr = c.GetComponent<Text>();
        GameObject u = GameObject.Find("Updated");
        Text updt = u.GetComponent<Text>();
        GameObject pm = GameObject.Find("plusMinusStreak");
        Text plusminus = pm.GetComponent<Text>();
        // Creates the key with 0 when it is missing, so a fresh install reads as not promoted.
        if (PlayerPrefs.HasKey("Just Promoted"))
        {
            fromPromotion = PlayerPrefs.GetInt("Just Promoted");
        }
        else
        {
            PlayerPrefs.SetInt("Just Promoted", 0);
            fromPromotion = PlayerPrefs.GetInt("Just Promoted");
        }
        // The three GameObject.Find calls above must succeed in both scenes, or the Text lookups
        // fail.
        if (active.name == "midboard")
        {
            statUpdate stat = FindObjectOfType<statUpdate>();
            currentStreak = stat.currentStreak;
            updatedStreak = stat.updatedStreak;
            lastBoard = stat.lastBoard;
            if (transferSource == 1)
            {
                curr.text = currentStreak.ToString();
            }
            else if (transferSource == 0)
            {
                curr.text = string.Empty;
            }

            plusMinusText(lastBoard, updatedStreak);

            if (transferSource == 1)
            {
                // A promotion skips the plus/minus text entirely and plays "bagsak" instead of
                // "isMid".
                if (fromPromotion == 0)
                {
                    // An updated streak of 0 reads as a broken streak, whatever lastBoard holds.
                    if(updatedStreak == 0)
                    {
                        plusminus.text = "streak over";
                        plusminus.color = red;
                    }
                    else
                    {
                        // Shows the gain as "+ lastBoard", so lastBoard 3 gives "+ 3"; values
                        // outside 1 to 6 leave the text as it was.
                        switch (lastBoard)
                        {
                            case (1):
                                plusminus.text = "+ 1";
                                break;
                            case (2):
                                plusminus.text = "+ 2";
                                break;
                            case (3):
                                plusminus.text = "+ 3";
                                break;
                            case (4):
                                plusminus.text = "+ 4";
                                break;
                            case (5):
                                plusminus.text = "+ 5";
                                break;
                            case (6):
                                plusminus.text = "+ 6";
                                break;
                        }
                    }
                    anim.SetBool("isMid", true);
                }
                else if (fromPromotion == 1)
                {
                    anim.SetBool("bagsak", true);
                }

            }
            else if (transferSource == 0)
            {
                plusminus.text = string.Empty;
            }
        }
        else if (active.name == "gameboard")
        {
            // On the game board only the updated streak is shown; the other two texts are blanked.
            updatedStreak = PlayerPrefs.GetInt("CurrentStreak");
            curr.text = string.Empty;
            plusminus.text = string.Empty;
        }
        // Runs in every scene, so outside midboard and gameboard it shows 0, the field's default.
        updt.text = updatedStreak.ToString();
    }



    public void plusMinusText(int lb, int us)
    {
    }

    
}
