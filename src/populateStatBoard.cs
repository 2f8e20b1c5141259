/*
 * Builds a stat board of goal rows for the player's rank and fills each row from statUpdate. Awake
 * reads the rank from PlayerPrefs and works out how many rows are needed. poStatBoard then runs
 * oneByOneStats, which clones the row prefab that many times under this object as statItem1,
 * statItem2 and so on. It finds those rows by name, fills in goal, current and updated scores, a
 * board index and a label, enables the tagged continue button and, when statupdate.transferSource
 * is 1, asks statupdate to save. On promotion the level manager's getPromoted is called, directly
 * and again through Update when a later fill sees promoSwitch set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Rows are created and found by name, so setStatContainers must run before populateStats for any
/// row to be filled.
/// </summary>
public class populateStatBoard : MonoBehaviour
{

    /// <summary>
    /// Source of the goal, current and updated values copied into each row, and the component asked
    /// to save afterwards.
    /// </summary>
    public statUpdate statupdate;
    public midScreenDisplay mdd;
    public levelManager lm;
    public string ls;
    [SerializeField]
    int userstripes;
    /// <summary>
    /// Read in Awake only; it chooses both the row count and which slot layout populateStats uses.
    /// </summary>
    [SerializeField]
    int userrank;
    /// <summary>
    /// Number of rows setStatContainers creates, worked out in Awake.
    /// </summary>
    [SerializeField]
    int goalCounter;
    [SerializeField]
    int submitButtonPositionX;
    /// <summary>
    /// Prefab cloned once per row by setStatContainers; each clone needs a statItem component for
    /// populateStats to fill.
    /// </summary>
    public Transform statItem;
    /// <summary>
    /// Set to 1 by a promoted poStatBoard call and never cleared in this class, so every later fill
    /// at rank below 7 raises secondRunReady.
    /// </summary>
    public int promoSwitch;
    /// <summary>
    /// Flag polled by Update; 1 makes the next frame call promotionCleanUp, which puts it back to
    /// 0.
    /// </summary>
    public int secondRunReady;


    private void Awake()
    {
        // A missing "Player Level" key reads as 0, which falls into the below-7 branch.
        userrank = PlayerPrefs.GetInt("Player Level");

        Dictionary<string, int> levelScores = new Dictionary<string, int>();
        if (userrank < 7)
        {
            // GoalTotal is added even when it is 0, so at rank below 7 the board always has at
            // least one row.
            levelScores.Add("GoalTotal", PlayerPrefs.GetInt("GoalTotal"));
            // Every other goal counts only when its stored value is at least 1; a missing key
            // reads 0 and is left out. Example: GoalTotal 10, GoalP1Consecutive 3, GoalCornersUL 2
            // and the rest 0 give goalCounter 3.
            if (PlayerPrefs.GetInt("GoalP1Consecutive") >= 1)
            {
                levelScores.Add("GoalP1Consecutive", PlayerPrefs.GetInt("GoalP1Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalCornersUL") >= 1)
            {
                levelScores.Add("GoalCornersUL", PlayerPrefs.GetInt("GoalCornersUL"));
            }
            if (PlayerPrefs.GetInt("GoalCornersUR") >= 1)
            {
                levelScores.Add("GoalCornersUR", PlayerPrefs.GetInt("GoalCornersUR"));
            }
            if (PlayerPrefs.GetInt("GoalCornersLL") >= 1)
            {
                levelScores.Add("GoalCornersLL", PlayerPrefs.GetInt("GoalCornersLL"));
            }
            if (PlayerPrefs.GetInt("GoalCornersLR") >= 1)
            {
                levelScores.Add("GoalCornersLR", PlayerPrefs.GetInt("GoalCornersLR"));
            }
            if (PlayerPrefs.GetInt("GoalP1Perfect") >= 1)
            {
                levelScores.Add("GoalP1Perfect", PlayerPrefs.GetInt("GoalP1Perfect"));
            }
            if (PlayerPrefs.GetInt("GoalP2Consecutive") >= 1)
            {
                levelScores.Add("GoalP2Consecutive", PlayerPrefs.GetInt("GoalP2Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalP3Consecutive") >= 1)
            {
                levelScores.Add("GoalP3Consecutive", PlayerPrefs.GetInt("GoalP3Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalP4Consecutive") >= 1)
            {
                levelScores.Add("GoalP4Consecutive", PlayerPrefs.GetInt("GoalP4Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalP5Consecutive") >= 1)
            {
                levelScores.Add("GoalP5Consecutive", PlayerPrefs.GetInt("GoalP5Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalP6Consecutive") >= 1)
            {
                levelScores.Add("GoalP6Consecutive", PlayerPrefs.GetInt("GoalP6Consecutive"));
            }
            if (PlayerPrefs.GetInt("GoalP2Perfect") >= 1)
            {
                levelScores.Add("GoalP2Perfect", PlayerPrefs.GetInt("GoalP2Perfect"));
            }
            if (PlayerPrefs.GetInt("GoalP3Perfect") >= 1)
            {
                levelScores.Add("GoalP3Perfect", PlayerPrefs.GetInt("GoalP3Perfect"));
            }
            if (PlayerPrefs.GetInt("GoalP4Perfect") >= 1)
            {
                levelScores.Add("GoalP4Perfect", PlayerPrefs.GetInt("GoalP4Perfect"));
            }
            if (PlayerPrefs.GetInt("GoalP5Perfect") >= 1)
            {
                levelScores.Add("GoalP5Perfect", PlayerPrefs.GetInt("GoalP5Perfect"));
            }
            if (PlayerPrefs.GetInt("GoalP6Perfect") >= 1)
            {
                levelScores.Add("GoalP6Perfect", PlayerPrefs.GetInt("GoalP6Perfect"));
            }
            // Only the count is kept; the dictionary's keys and values are not used after this
            // line.
            goalCounter = levelScores.Count;
        }

        else if (userrank == 7)
        {
            // Rank 7 always gets 13 rows, matching the 13 slots filled in populateStats' rank 7
            // branch.
            goalCounter = 13;
        }
    }

    /// <summary>
    /// Entry point for filling the board; isPromoted adds the promotion steps after the normal
    /// fill.
    /// </summary>
    public void poStatBoard(bool isPromoted)
    {
        if (isPromoted == true)
        {
            Debug.Log("user is promoted");
            // The fill runs before promoSwitch is set, so on a first promotion this pass does not
            // raise secondRunReady.
            oneByOneStats();
            promoSwitch = 1;
            // Calls getPromoted right away rather than waiting for Update.
            promotionCleanUp();
        }
        else
        {
            Debug.Log("user is not yet promoted. the goal count is" + goalCounter);
            oneByOneStats();
        }
    }

    /// <summary>
    /// Order matters: rows are created, then found and filled, then the continue button is enabled,
    /// and only then is statupdate asked to save.
    /// </summary>
    public void oneByOneStats()
    {
        userstripes = PlayerPrefs.GetInt("Player Stripes");

        setStatContainers();
        populateStats();
        enableContinue();

        // statupdate saves only after its values have been copied into the rows, and only when its
        // transferSource is 1.
        if (statupdate.transferSource == 1)
        {
            statupdate.saveStats();
        }

    }

    /// <summary>
    /// Makes the continue button usable only once the rows have been filled, since oneByOneStats
    /// calls this after populateStats.
    /// </summary>
    public void enableContinue()
    {

        // FindGameObjectWithTag returns an active object tagged "dbtn", or null if none exists;
        // that object must carry a Button.
        GameObject dbtn = GameObject.FindGameObjectWithTag("dbtn");
        dbtn.GetComponent<Button>().interactable = true;

    }

    /// <summary>
    /// Copies statupdate values into rows found by name, using a fixed slot per goal, so a slot's
    /// meaning never depends on which goals Awake counted.
    /// </summary>
    public void populateStats()
    {

        // GameObject.Find returns null for names with no active object, and every slot below is
        // skipped on null. Example: goalCounter 5 creates statItem1 to statItem5, so s6 to s17 are
        // null and left alone.
        GameObject s1 = GameObject.Find("statItem1");
        GameObject s2 = GameObject.Find("statItem2");
        GameObject s3 = GameObject.Find("statItem3");
        GameObject s4 = GameObject.Find("statItem4");
        GameObject s5 = GameObject.Find("statItem5");
        GameObject s6 = GameObject.Find("statItem6");
        GameObject s7 = GameObject.Find("statItem7");
        GameObject s8 = GameObject.Find("statItem8");
        GameObject s9 = GameObject.Find("statItem9");
        GameObject s10 = GameObject.Find("statItem10");
        GameObject s11 = GameObject.Find("statItem11");
        GameObject s12 = GameObject.Find("statItem12");
        GameObject s13 = GameObject.Find("statItem13");
        GameObject s14 = GameObject.Find("statItem14");
        GameObject s15 = GameObject.Find("statItem15");
        GameObject s16 = GameObject.Find("statItem16");
        GameObject s17 = GameObject.Find("statItem17");

        // Below rank 7, slot 1 is the total, slots 2 to 5 are the four corners, and slots 6 to 17
        // are Consecutive then Perfect for P1 through P6.
        if (userrank < 7)
        {

            if (s1 != null)
            {
                statItem ns1 = s1.GetComponent<statItem>();

                ns1.theGoal = statupdate.GoalTotal;
                ns1.currentScore = statupdate.CurrentTotal;
                ns1.updatedScore = statupdate.UpdatedTotal;
                // Total and corner rows use board 6; the P1 to P6 rows further down use boards 0
                // to 5.
                ns1.board = 6;
                ns1.theLabel = "total";

            }
            if (s2 != null)
            {
                statItem ns2 = s2.GetComponent<statItem>();

                ns2.theGoal = statupdate.GoalCornersUL;
                ns2.currentScore = statupdate.CurrentCornersUL;
                ns2.updatedScore = statupdate.UpdatedCornersUL;
                ns2.board = 6;
                ns2.theLabel = "from upper left";
            }

            if (s3 != null)
            {
                statItem ns3 = s3.GetComponent<statItem>();

                ns3.theGoal = statupdate.GoalCornersUR;
                ns3.currentScore = statupdate.CurrentCornersUR;
                ns3.updatedScore = statupdate.UpdatedCornersUR;
                ns3.board = 6;
                ns3.theLabel = "from upper right";
            }

            if (s4 != null)
            {
                statItem ns4 = s4.GetComponent<statItem>();

                ns4.theGoal = statupdate.GoalCornersLL;
                ns4.currentScore = statupdate.CurrentCornersLL;
                ns4.updatedScore = statupdate.UpdatedCornersLL;
                ns4.board = 6;
                ns4.theLabel = "from lower left";
            }

            if (s5 != null)
            {
                statItem ns5 = s5.GetComponent<statItem>();

                ns5.theGoal = statupdate.GoalCornersLR;
                ns5.currentScore = statupdate.CurrentCornersLR;
                ns5.updatedScore = statupdate.UpdatedCornersLR;
                ns5.board = 6;
                ns5.theLabel = "from lower right";
            }

            if (s6 != null)
            {
                statItem ns6 = s6.GetComponent<statItem>();

                ns6.theGoal = statupdate.GoalP1Consecutive;
                ns6.currentScore = statupdate.CurrentP1Consecutive;
                ns6.updatedScore = statupdate.UpdatedP1Consecutive;
                // From here each P level gets board index one less than its number, so P1 is 0 and
                // P6 is 5.
                ns6.board = 0;
                ns6.theLabel = "Consecutive";
            }

            if (s7 != null)
            {
                statItem ns7 = s7.GetComponent<statItem>();

                ns7.theGoal = statupdate.GoalP1Perfect;
                ns7.currentScore = statupdate.CurrentP1Perfect;
                ns7.updatedScore = statupdate.UpdatedP1Perfect;
                ns7.board = 0;
                ns7.theLabel = "Perfect";
            }

            if (s8 != null)
            {
                statItem ns8 = s8.GetComponent<statItem>();

                ns8.theGoal = statupdate.GoalP2Consecutive;
                ns8.currentScore = statupdate.CurrentP2Consecutive;
                ns8.updatedScore = statupdate.UpdatedP2Consecutive;
                ns8.board = 1;
                ns8.theLabel = "Consecutive";
            }

            if (s9 != null)
            {
                statItem ns9 = s9.GetComponent<statItem>();

                ns9.theGoal = statupdate.GoalP2Perfect;
                ns9.currentScore = statupdate.CurrentP2Perfect;
                ns9.updatedScore = statupdate.UpdatedP2Perfect;
                ns9.board = 1;
                ns9.theLabel = "Perfect";
            }

            if (s10 != null)
            {
                statItem ns10 = s10.GetComponent<statItem>();

                ns10.theGoal = statupdate.GoalP3Consecutive;
                ns10.currentScore = statupdate.CurrentP3Consecutive;
                ns10.updatedScore = statupdate.UpdatedP3Consecutive;
                ns10.board = 2;
                ns10.theLabel = "Consecutive";
            }

            if (s11 != null)
            {
                statItem ns11 = s11.GetComponent<statItem>();

                ns11.theGoal = statupdate.GoalP3Perfect;
                ns11.currentScore = statupdate.CurrentP3Perfect;
                ns11.updatedScore = statupdate.UpdatedP3Perfect;
                ns11.board = 2;
                ns11.theLabel = "Perfect";
            }

            if (s12 != null)
            {
                statItem ns12 = s12.GetComponent<statItem>();

                ns12.theGoal = statupdate.GoalP4Consecutive;
                ns12.currentScore = statupdate.CurrentP4Consecutive;
                ns12.updatedScore = statupdate.UpdatedP4Consecutive;
                ns12.board = 3;
                ns12.theLabel = "Consecutive";
            }

            if (s13 != null)
            {
                statItem ns13 = s13.GetComponent<statItem>();

                ns13.theGoal = statupdate.GoalP4Perfect;
                ns13.currentScore = statupdate.CurrentP4Perfect;
                ns13.updatedScore = statupdate.UpdatedP4Perfect;
                ns13.board = 3;
                ns13.theLabel = "Perfect";
            }

            if (s14 != null)
            {
                statItem ns14 = s14.GetComponent<statItem>();

                ns14.theGoal = statupdate.GoalP5Consecutive;
                ns14.currentScore = statupdate.CurrentP5Consecutive;
                ns14.updatedScore = statupdate.UpdatedP5Consecutive;
                ns14.board = 4;
                ns14.theLabel = "Consecutive";
            }

            if (s15 != null)
            {
                statItem ns15 = s15.GetComponent<statItem>();

                ns15.theGoal = statupdate.GoalP5Perfect;
                ns15.currentScore = statupdate.CurrentP5Perfect;
                ns15.updatedScore = statupdate.UpdatedP5Perfect;
                ns15.board = 4;
                ns15.theLabel = "Perfect";
            }

            if (s16 != null)
            {
                statItem ns16 = s16.GetComponent<statItem>();

                ns16.theGoal = statupdate.GoalP6Consecutive;
                ns16.currentScore = statupdate.CurrentP6Consecutive;
                ns16.updatedScore = statupdate.UpdatedP6Consecutive;
                ns16.board = 5;
                ns16.theLabel = "Consecutive";
            }

            if (s17 != null)
            {
                statItem ns17 = s17.GetComponent<statItem>();

                ns17.theGoal = statupdate.GoalP6Perfect;
                ns17.currentScore = statupdate.CurrentP6Perfect;
                ns17.updatedScore = statupdate.UpdatedP6Perfect;
                ns17.board = 5;
                ns17.theLabel = "Perfect";
            }

            // Raises the flag for Update only after a promotion has set promoSwitch, and only in
            // the below-7 layout.
            if (promoSwitch == 1)
            {
                secondRunReady = 1;
            }


        }

        else if (userrank >= 7)
        {

            // At rank 7 and above, slot 1 is the overall Consecutive Perfect row, then slots 2 to
            // 13 give each P level a Consecutive and a Consecutive Perfect row; this branch sets
            // no theGoal, only scores, board and label.
            if (s1 != null)
            {
                statItem p7r1 = s1.GetComponent<statItem>();

                p7r1.currentScore = statupdate.CurrentConsecutivePerfect;
                p7r1.updatedScore = statupdate.UpdatedConsecutivePerfect;
                p7r1.board = 6;
                p7r1.theLabel = "Consecutive Perfect";

            }
            if (s2 != null)
            {
                statItem p7r2 = s2.GetComponent<statItem>();

                p7r2.currentScore = statupdate.CurrentP1Consecutive;
                p7r2.updatedScore = statupdate.UpdatedP1Consecutive;
                p7r2.board = 0;
                p7r2.theLabel = "Consecutive";
            }

            if (s3 != null)
            {
                statItem p7r3 = s3.GetComponent<statItem>();

                p7r3.currentScore = statupdate.CurrentP1ConsecutivePerfect;
                p7r3.updatedScore = statupdate.UpdatedP1ConsecutivePerfect;
                p7r3.board = 0;
                p7r3.theLabel = "Consecutive Perfect";
            }

            if (s4 != null)
            {
                statItem p7r4 = s4.GetComponent<statItem>();

                p7r4.currentScore = statupdate.CurrentP2Consecutive;
                p7r4.updatedScore = statupdate.UpdatedP2Consecutive;
                p7r4.board = 1;
                p7r4.theLabel = "Consecutive";
            }

            if (s5 != null)
            {
                statItem p7r5 = s5.GetComponent<statItem>();

                p7r5.currentScore = statupdate.CurrentP2ConsecutivePerfect;
                p7r5.updatedScore = statupdate.UpdatedP2ConsecutivePerfect;
                p7r5.board = 1;
                p7r5.theLabel = "Consecutive Perfect";
            }

            if (s6 != null)
            {
                statItem p7r6 = s6.GetComponent<statItem>();

                p7r6.currentScore = statupdate.CurrentP3Consecutive;
                p7r6.updatedScore = statupdate.UpdatedP3Consecutive;
                p7r6.board = 2;
                p7r6.theLabel = "Consecutive";
            }

            if (s7 != null)
            {
                statItem p7r7 = s7.GetComponent<statItem>();

                p7r7.currentScore = statupdate.CurrentP3ConsecutivePerfect;
                p7r7.updatedScore = statupdate.UpdatedP3ConsecutivePerfect;
                p7r7.board = 2;
                p7r7.theLabel = "Consecutive Perfect";
            }

            if (s8 != null)
            {
                statItem p7r8 = s8.GetComponent<statItem>();

                p7r8.currentScore = statupdate.CurrentP4Consecutive;
                p7r8.updatedScore = statupdate.UpdatedP4Consecutive;
                p7r8.board = 3;
                p7r8.theLabel = "Consecutive";
            }

            if (s9 != null)
            {
                statItem p7r9 = s9.GetComponent<statItem>();

                p7r9.currentScore = statupdate.CurrentP4ConsecutivePerfect;
                p7r9.updatedScore = statupdate.UpdatedP4ConsecutivePerfect;
                p7r9.board = 3;
                p7r9.theLabel = "Consecutive Perfect";
            }

            if (s10 != null)
            {
				statItem p7r10 = s10.GetComponent<statItem>();

                p7r10.currentScore = statupdate.CurrentP5Consecutive;
                p7r10.updatedScore = statupdate.UpdatedP5Consecutive;
                p7r10.board = 4;
                p7r10.theLabel = "Consecutive";
            }

            if (s11 != null)
            {
				statItem p7r11 = s11.GetComponent<statItem>();

                p7r11.currentScore = statupdate.CurrentP5ConsecutivePerfect;
                p7r11.updatedScore = statupdate.UpdatedP5ConsecutivePerfect;
                p7r11.board = 4;
                p7r11.theLabel = "Consecutive Perfect";
            }

            if (s12 != null)
            {
				statItem p7r12 = s12.GetComponent<statItem>();

                p7r12.currentScore = statupdate.CurrentP6Consecutive;
                p7r12.updatedScore = statupdate.UpdatedP6Consecutive;
                p7r12.board = 5;
                p7r12.theLabel = "Consecutive";
            }

            if (s13 != null)
            {
				statItem p7r13 = s13.GetComponent<statItem>();

                p7r13.currentScore = statupdate.CurrentP6ConsecutivePerfect;
                p7r13.updatedScore = statupdate.UpdatedP6ConsecutivePerfect;
                p7r13.board = 5;
                p7r13.theLabel = "Consecutive Perfect";
            }

        }
            
    }

    /// <summary>
    /// Clones the row prefab goalCounter times and names each clone so that populateStats can find
    /// it; goalCounter 0 creates nothing.
    /// </summary>
    public void setStatContainers()
    {
        for (int x = 1; x <= goalCounter; x++)
        {
            // Rows are spaced 90 units apart downward: x 1 gives 0, x 2 gives 90, x 3 gives 180.
            int pOffset = (x - 1) * 90;

            // Each clone starts at x and y 0, at this object's z, with no rotation.
            Transform newRow = Instantiate(statItem, new Vector3(0, 0, transform.position.z), Quaternion.identity);

            if (x > 1)
            {

                // Only rows after the first are moved; x 3 ends up at y -180.
                newRow.transform.position = new Vector3(0, -pOffset, transform.position.z);
            }

            // Passing false keeps the Vector3 values as the local position, so the rows stack down
            // from this object's origin instead of from world zero.
            newRow.transform.SetParent(gameObject.transform, false);
            // populateStats looks rows up by exactly this name, from statItem1 to statItem plus
            // goalCounter.
            newRow.name = "statItem" + x;
        }

    }

    public void dicStats()
    {

    }

    /// <summary>
    /// Clears secondRunReady before asking the level manager to promote, so Update cannot run this
    /// again for the same fill.
    /// </summary>
    public void promotionCleanUp()
    {
        secondRunReady = 0;
        lm.getPromoted();
    }

    // Update is called once per frame
    void Update()
    {
        // When a fill raises the flag and no promotionCleanUp follows it in the same call, this
        // runs getPromoted once on the next frame and clears the flag.
        if (secondRunReady == 1)
        {
            promotionCleanUp();
        }

    }
}
