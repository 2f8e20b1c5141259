/*
 * Turns the result of the last finished board into updated progress counters, decides whether the
 * player earns a stripe or a rank, and writes everything back to PlayerPrefs. Awake loads the
 * saved rank, stripes, goals and running counters, reading only the goal and counter sets the
 * current rank uses, and then starts updateStats. updateStats runs plusMinus, which copies every
 * Current value into its Updated twin and then adjusts the ones the last board touched. After a
 * short wait it may run the promotion check and pass isPromoted to the stat board. saveStats reads
 * only the Updated values and isPromoted, so it has to run after plusMinus and, when promotion
 * matters, after promoteIfPromoted.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds three parallel sets of counters: Goal values are targets read from storage, Current values
/// are the stored progress, and Updated values are the progress after the last board is applied;
/// saveStats writes only Updated values or zeros back.
/// </summary>
public class statUpdate : MonoBehaviour {
    //Player info
    public int userrank;
    public int userstripes;
    //game board info
    public int lastBoard;
    public int lastCorner;
    public int lastCorrect;
    //setGoals goal info
    public int lastPerfect;
    /// <summary>
    /// Highest streak saved so far; checkBestStreak compares updatedStreak against this value.
    /// </summary>
    public int bestStreak;
    // goal info
    public int GoalTotal;
    public int GoalP1Consecutive;
    public int GoalP2Consecutive;
    public int GoalP3Consecutive;
    public int GoalP4Consecutive;
    public int GoalP5Consecutive;
    public int GoalP6Consecutive;
    public int GoalCornersUL;
    public int GoalCornersUR;
    public int GoalCornersLL;
    public int GoalCornersLR;
    public int GoalP1Perfect;
    public int GoalP2Perfect;
    public int GoalP3Perfect;
    public int GoalP4Perfect;
    public int GoalP5Perfect;
    public int GoalP6Perfect;
    //Current info
    public int CurrentTotal;
    public int CurrentP1Consecutive;
    public int CurrentP2Consecutive;
    public int CurrentP3Consecutive;
    public int CurrentP4Consecutive;
    public int CurrentP5Consecutive;
    public int CurrentP6Consecutive;
    public int CurrentCornersUL;
    public int CurrentCornersUR;
    public int CurrentCornersLL;
    public int CurrentCornersLR;
    public int CurrentP1Perfect;
    public int CurrentP2Perfect;
    public int CurrentP3Perfect;
    public int CurrentP4Perfect;
    public int CurrentP5Perfect;
    public int CurrentP6Perfect;
    /// <summary>
    /// currentStreak and the ConsecutivePerfect counters are runs that a wrong board resets; the
    /// per-board ConsecutivePerfect counters are loaded and raised only at rank 7.
    /// </summary>
    public int currentStreak;
    public int CurrentConsecutivePerfect;
    public int CurrentP1ConsecutivePerfect;
    public int CurrentP2ConsecutivePerfect;
    public int CurrentP3ConsecutivePerfect;
    public int CurrentP4ConsecutivePerfect;
    public int CurrentP5ConsecutivePerfect;
    public int CurrentP6ConsecutivePerfect;
    //Updated info
    public int UpdatedTotal;
    public int UpdatedP1Consecutive;
    public int UpdatedP2Consecutive;
    public int UpdatedP3Consecutive;
    public int UpdatedP4Consecutive;
    public int UpdatedP5Consecutive;
    public int UpdatedP6Consecutive;
    public int UpdatedCornersUL;
    public int UpdatedCornersUR;
    public int UpdatedCornersLL;
    public int UpdatedCornersLR;
    public int UpdatedP1Perfect;
    public int UpdatedP2Perfect;
    public int UpdatedP3Perfect;
    public int UpdatedP4Perfect;
    public int UpdatedP5Perfect;
    public int UpdatedP6Perfect;
    /// <summary>
    /// updatedRank and updatedStripes are set only by promoteIfPromoted and saved only when
    /// isPromoted is true.
    /// </summary>
    public int updatedRank;
    public int updatedStripes;
    public int updatedStreak;
    public int UpdatedConsecutivePerfect;
    public int UpdatedP1ConsecutivePerfect;
    public int UpdatedP2ConsecutivePerfect;
    public int UpdatedP3ConsecutivePerfect;
    public int UpdatedP4ConsecutivePerfect;
    public int UpdatedP5ConsecutivePerfect;
    public int UpdatedP6ConsecutivePerfect;
    //other
    public bool isPromoted;
    public populateStatBoard psb;
    /// <summary>
    /// Read from Just Promoted and compared only with 1 in plusMinus.
    /// </summary>
    public int justPromoted;

    /// <summary>
    /// Read from setTransferSource: 1 runs the update with a promotion check, 0 runs it without
    /// one, and any other value makes updateStats do nothing.
    /// </summary>
    public int transferSource;
    /// <summary>
    /// Used only to report a new best streak.
    /// </summary>
    public playGamesio pgio;
   
    void Awake() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at rank 0 with no
        // stripes and every counter at 0.
        userrank = PlayerPrefs.GetInt("Player Level");
        userstripes = PlayerPrefs.GetInt("Player Stripes");
        lastBoard = PlayerPrefs.GetInt("Last Board");
        lastCorner = PlayerPrefs.GetInt("Last Corner");
        lastCorrect = PlayerPrefs.GetInt("Correct");
        justPromoted = PlayerPrefs.GetInt("Just Promoted");
        transferSource = PlayerPrefs.GetInt("setTransferSource");
        #region best streak and current streak getter
        // With a missing key this sets the same 0 that GetInt would return.
        if (PlayerPrefs.HasKey("BestStreak"))
        {
            bestStreak = PlayerPrefs.GetInt("BestStreak");
        }
        else
        {
            bestStreak = 0;
        }
        #endregion
        #region rank specific goals and current stats getter

        // Rank 7 has no goals: its branch loads only open-ended run counters, so every Goal field
        // stays 0 there.
        if (userrank != 7)
        {
            GoalTotal = PlayerPrefs.GetInt("GoalTotal");
            CurrentTotal = PlayerPrefs.GetInt("CurrentTotal");

            // A missing CurrentStreak is written back as 0 so the key exists from now on.
            if (PlayerPrefs.HasKey("CurrentStreak"))
            {
                currentStreak = PlayerPrefs.GetInt("CurrentStreak");
            }
            else
            {
                PlayerPrefs.SetInt("CurrentStreak", 0);
                currentStreak = 0;
            }

            // The P1 and corner sets load only once the player has a stripe, while the P2–P6 sets
            // below load by rank alone; rank 3 with 0 stripes, for example, loads P2 and P3 but
            // leaves P1 and the corners at 0.
            if (userstripes >= 1)
            {
                GoalP1Consecutive = PlayerPrefs.GetInt("GoalP1Consecutive");
                GoalP1Perfect = PlayerPrefs.GetInt("GoalP1Perfect");

                GoalCornersUL = PlayerPrefs.GetInt("GoalCornersUL");
                GoalCornersUR = PlayerPrefs.GetInt("GoalCornersUR");
                GoalCornersLL = PlayerPrefs.GetInt("GoalCornersLL");
                GoalCornersLR = PlayerPrefs.GetInt("GoalCornersLR");

                CurrentP1Consecutive = PlayerPrefs.GetInt("CurrentP1Consecutive");
                CurrentP1Perfect = PlayerPrefs.GetInt("CurrentP1Perfect");

                CurrentCornersUL = PlayerPrefs.GetInt("CurrentCornersUL");
                CurrentCornersUR = PlayerPrefs.GetInt("CurrentCornersUR");
                CurrentCornersLL = PlayerPrefs.GetInt("CurrentCornersLL");
                CurrentCornersLR = PlayerPrefs.GetInt("CurrentCornersLR");
            }

            // Each further block adds one more board, so rank 4 loads P2, P3 and P4.
            if (userrank >= 2)
            {
                CurrentP2Consecutive = PlayerPrefs.GetInt("CurrentP2Consecutive");
                CurrentP2Perfect = PlayerPrefs.GetInt("CurrentP2Perfect");

                GoalP2Consecutive = PlayerPrefs.GetInt("GoalP2Consecutive");
                GoalP2Perfect = PlayerPrefs.GetInt("GoalP2Perfect");
            }
            if (userrank >= 3)
            {
                CurrentP3Consecutive = PlayerPrefs.GetInt("CurrentP3Consecutive");
                CurrentP3Perfect = PlayerPrefs.GetInt("CurrentP3Perfect");


                GoalP3Consecutive = PlayerPrefs.GetInt("GoalP3Consecutive");
                GoalP3Perfect = PlayerPrefs.GetInt("GoalP3Perfect");
            }
            if (userrank >= 4)
            {

                CurrentP4Consecutive = PlayerPrefs.GetInt("CurrentP4Consecutive");
                CurrentP4Perfect = PlayerPrefs.GetInt("CurrentP4Perfect");

                GoalP4Consecutive = PlayerPrefs.GetInt("GoalP4Consecutive");
                GoalP4Perfect = PlayerPrefs.GetInt("GoalP4Perfect");
            }
            if (userrank >= 5)
            {

                CurrentP5Consecutive = PlayerPrefs.GetInt("CurrentP5Consecutive");
                CurrentP5Perfect = PlayerPrefs.GetInt("CurrentP5Perfect");

                GoalP5Consecutive = PlayerPrefs.GetInt("GoalP5Consecutive");
                GoalP5Perfect = PlayerPrefs.GetInt("GoalP5Perfect");
            }
            if (userrank >= 6)
            {
                CurrentP6Consecutive = PlayerPrefs.GetInt("CurrentP6Consecutive");
                CurrentP6Perfect = PlayerPrefs.GetInt("CurrentP6Perfect");

                GoalP6Consecutive = PlayerPrefs.GetInt("GoalP6Consecutive");
                GoalP6Perfect = PlayerPrefs.GetInt("GoalP6Perfect");

            }
        }
        else if (userrank == 7)
        {
            // Rank 7 loads the current runs for all six boards at once and no totals or corners.
            currentStreak = PlayerPrefs.GetInt("CurrentStreak");
            CurrentConsecutivePerfect = PlayerPrefs.GetInt("CurrentConsecutivePerfect");

            CurrentP1ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP1ConsecutivePerfect");
            CurrentP2ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP2ConsecutivePerfect");
            CurrentP3ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP3ConsecutivePerfect");
            CurrentP4ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP4ConsecutivePerfect");
            CurrentP5ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP5ConsecutivePerfect");
            CurrentP6ConsecutivePerfect = PlayerPrefs.GetInt("CurrentP6ConsecutivePerfect");

            CurrentP1Consecutive = PlayerPrefs.GetInt("CurrentP1Consecutive");
            CurrentP2Consecutive = PlayerPrefs.GetInt("CurrentP2Consecutive");
            CurrentP3Consecutive = PlayerPrefs.GetInt("CurrentP3Consecutive");
            CurrentP4Consecutive = PlayerPrefs.GetInt("CurrentP4Consecutive");
            CurrentP5Consecutive = PlayerPrefs.GetInt("CurrentP5Consecutive");
            CurrentP6Consecutive = PlayerPrefs.GetInt("CurrentP6Consecutive");
        }
        #endregion
        // Started last so updateStats sees every field loaded above.
        StartCoroutine(updateStats());
    }

    /// <summary>
    /// The waits delay poStatBoard by 2 seconds after a board and 1 second from the home page;
    /// plusMinus has already filled the Updated values by then.
    /// </summary>
    IEnumerator updateStats() {
        if (transferSource == 1)
        {
            Debug.Log("transfer source is game board");
            plusMinus();
            yield return new WaitForSeconds(2);
            Debug.Log("YIELD");
            // Rank 7 skips the promotion check, so isPromoted keeps whatever value it already
            // holds.
            if (userrank != 7)
            {
                // checkIfPromoted must come first because promoteIfPromoted acts only on
                // isPromoted.
                checkIfPromoted();
                promoteIfPromoted();
            }
            psb.poStatBoard(isPromoted);
        }
        else if (transferSource == 0)
        {
            Debug.Log("transfer source is home Page");
            plusMinus();
            // Coming from the home page never promotes, whatever the counters say.
            isPromoted = false;
            yield return new WaitForSeconds(1);
            psb.poStatBoard(isPromoted);
            Debug.Log("called");
        }
    }

    #region checking if promoted and doing it 
    /// <summary>
    /// Tests each level's Updated counters for exact equality with their goals; plusMinus stops
    /// raising a counter once it reaches its goal, so equality means the goal was met. Flags for
    /// boards above the current rank are computed but not consulted, and the method sets isPromoted
    /// to true or, at rank 7, false, but never clears an earlier true.
    /// </summary>
    public void checkIfPromoted() {
        bool Level1IP = false;
        bool IfTotal = false;

        bool Level2IP = false;
        bool Level3IP = false;
        bool Level4IP = false;
        bool Level5IP = false;
        bool Level6IP = false;

        if (UpdatedTotal == GoalTotal)
        {
            IfTotal = true;
        }
        // Level 1 needs the total, the first board's consecutive and perfect counts and all four
        // corner counts to match their goals.
        if (UpdatedTotal == GoalTotal && UpdatedP1Consecutive == GoalP1Consecutive
            && UpdatedP1Perfect == GoalP1Perfect && UpdatedCornersUL == GoalCornersUL &&
            UpdatedCornersUR == GoalCornersUR && UpdatedCornersLL == GoalCornersLL &&
            UpdatedCornersLR == GoalCornersLR)
        {
            Level1IP = true;
        }
        if (UpdatedP2Consecutive == GoalP2Consecutive && UpdatedP2Perfect == GoalP2Perfect)
        {
            Level2IP = true;
        }
        if (UpdatedP3Consecutive == GoalP3Consecutive && UpdatedP3Perfect == GoalP3Perfect)
        {
            Level3IP = true;
        }
        if (UpdatedP4Consecutive == GoalP4Consecutive && UpdatedP4Perfect == GoalP4Perfect)
        {
            Level4IP = true;
        }
        if (UpdatedP5Consecutive == GoalP5Consecutive && UpdatedP5Perfect == GoalP5Perfect)
        {
            Level5IP = true;
        }
        if (UpdatedP6Consecutive == GoalP6Consecutive && UpdatedP6Perfect == GoalP6Perfect)
        {
            Level6IP = true;
        }


        // With no stripes only the total counts: if UpdatedTotal equals GoalTotal the player is
        // promoted even when other counters are short.
        if (userstripes == 0)
        {
            if (IfTotal)
            {
                isPromoted = true;
            }
        }
        else
        {
            // From the first stripe on, rank N needs levels 1 through N all met; rank 3, for
            // example, needs Level1IP, Level2IP and Level3IP.
            switch (userrank)
            {
                case 1:
                    if (Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 2:
                    if (Level2IP && Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 3:
                    if (Level2IP && Level3IP && Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 4:
                    if (Level2IP && Level3IP && Level4IP && Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 5:
                    if (Level2IP && Level3IP && Level4IP && Level5IP && Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 6:
                    if (Level2IP && Level3IP && Level4IP && Level5IP && Level6IP && Level1IP)
                    {
                        isPromoted = true;
                    }
                    break;
                case 7:
                    isPromoted = false;
                    break;

            }
        }
    }

    /// <summary>
    /// Below four stripes a promotion adds a stripe and keeps the rank; at four it wraps the
    /// stripes to 0 and raises the rank. Rank 3 with 2 stripes becomes rank 3 with 3 stripes, and
    /// rank 3 with 4 stripes becomes rank 4 with 0 stripes. Without a promotion nothing is set, and
    /// saveStats does not read these values.
    /// </summary>
    public void promoteIfPromoted() {
        Debug.Log("has the user been promoted? :" + isPromoted);
        if (isPromoted)
        {
            if (userstripes < 4)
            {
                updatedStripes = userstripes + 1;
                updatedRank = userrank;
            }
            else if (userstripes == 4)
            {
                updatedStripes = 0;
                updatedRank = userrank + 1;
            }
        }
    }
    #endregion

    /// <summary>
    /// Starts every Updated value from its Current twin so saveStats can write the whole set while
    /// only the counters the last board touched differ; then lastCorrect 1 raises counters, 0
    /// resets runs, and any other value leaves the copies as they are.
    /// </summary>
    public void plusMinus() {
        #region initial Updated set ups
        UpdatedTotal = CurrentTotal;
        UpdatedCornersUL = CurrentCornersUL;
        UpdatedCornersUR = CurrentCornersUR;
        UpdatedCornersLL = CurrentCornersLL;
        UpdatedCornersLR = CurrentCornersLR;

        updatedStreak = currentStreak;
     
        UpdatedP1Consecutive = CurrentP1Consecutive;
        UpdatedP1Perfect = CurrentP1Perfect;

        UpdatedP2Consecutive = CurrentP2Consecutive;
        UpdatedP2Perfect = CurrentP2Perfect;

        UpdatedP3Consecutive = CurrentP3Consecutive;
        UpdatedP3Perfect = CurrentP3Perfect;

        UpdatedP4Consecutive = CurrentP4Consecutive;
        UpdatedP4Perfect = CurrentP4Perfect;

        UpdatedP5Consecutive = CurrentP5Consecutive;
        UpdatedP5Perfect = CurrentP5Perfect; 

        UpdatedP6Consecutive = CurrentP6Consecutive;
        UpdatedP6Perfect = CurrentP6Perfect;

        UpdatedConsecutivePerfect = CurrentConsecutivePerfect;
        UpdatedP1ConsecutivePerfect = CurrentP1ConsecutivePerfect;
        UpdatedP2ConsecutivePerfect = CurrentP2ConsecutivePerfect;
        UpdatedP3ConsecutivePerfect = CurrentP3ConsecutivePerfect;
        UpdatedP4ConsecutivePerfect = CurrentP4ConsecutivePerfect;
        UpdatedP5ConsecutivePerfect = CurrentP5ConsecutivePerfect;
        UpdatedP6ConsecutivePerfect = CurrentP6ConsecutivePerfect;


        #endregion
        if (lastCorrect == 1)
        {
            #region boxBoard corner
            // Each corner count rises by one only while it is below its goal: with a goal of 5, a
            // current 4 becomes 5 and a current 5 stays 5. The empty else branches leave the
            // copied value in place.
            switch (lastCorner)
            {
                case 1:
                    if(GoalCornersUL >CurrentCornersUL)
                    {
                        UpdatedCornersUL = CurrentCornersUL + 1;
                    }
                    else if (GoalCornersUL <= CurrentCornersUL)
                    {
                    }
                    break;

                case 2:
                    if(GoalCornersUR > CurrentCornersUR)
                    {
                        UpdatedCornersUR = CurrentCornersUR + 1;
                    }
                    else if (GoalCornersUR <= CurrentCornersUR)
                    {                  
                    }
                    break;

                case 3:
                    if(GoalCornersLL > CurrentCornersLL)
                    {
                        UpdatedCornersLL = CurrentCornersLL + 1;
                    }
                    else if(GoalCornersLL <= CurrentCornersLL)
                    {
                    }
                    break;

                case 4:
                    if(GoalCornersLR > CurrentCornersLR)
                    {
                        UpdatedCornersLR = CurrentCornersLR + 1;
                    }
                    else if(GoalCornersLR <= CurrentCornersLR)
                    {
                    }
                    break;
            }
            #endregion
            #region boardStreak
            // The streak grows by the board's number, so a correct board 3 turns a streak of 5
            // into 8; a lastBoard outside 1 to 6 adds nothing.
            switch (lastBoard)
            {
                case 1:
                    updatedStreak++;
                    break;
                case 2:
                    updatedStreak = updatedStreak + 2;
                    break;
                case 3:
                    updatedStreak = updatedStreak + 3;
                    break;
                case 4:
                    updatedStreak = updatedStreak + 4;
                    break;
                case 5:
                    updatedStreak = updatedStreak + 5;
                    break;
                case 6:
                    updatedStreak = updatedStreak + 6;
                    break;
            }
            #endregion

            #region boardthings
            // The total rises by one per correct board until it reaches GoalTotal; at rank 7
            // GoalTotal is 0, so the total never moves.
            if (GoalTotal > CurrentTotal)
            {
                UpdatedTotal = CurrentTotal + 1;
            }
           
            // A value other than 0 or 1 leaves UpdatedConsecutivePerfect at its copied value and
            // counts as not perfect below; this overall perfect run is saved only at rank 7.
            lastPerfect = PlayerPrefs.GetInt("PerfectBoard");
            if(lastPerfect == 0)
            {
                Debug.Log("Last board was not perfect");
                UpdatedConsecutivePerfect = 0;
            }
            else if (lastPerfect == 1)
            {
                Debug.Log("Last board was perfect");
                UpdatedConsecutivePerfect = CurrentConsecutivePerfect + 1;
            }
            // Below rank 7 the chosen board's consecutive count rises on every correct board and
            // its perfect count only on a perfect one, each capped at its goal.
            if (userrank < 7)
            {
                switch (lastBoard)
                {
                    case 1:
                        if (GoalP1Consecutive > CurrentP1Consecutive)
                        {
                            UpdatedP1Consecutive = CurrentP1Consecutive + 1;
                        }
                        if (GoalP1Perfect > CurrentP1Perfect && lastPerfect == 1)
                        {
                            UpdatedP1Perfect = CurrentP1Perfect + 1;
                        }
                        break;

                    case 2:
                        if (GoalP2Consecutive > CurrentP2Consecutive)
                        {
                            UpdatedP2Consecutive = CurrentP2Consecutive + 1;
                        }
                        if (GoalP2Perfect > CurrentP2Perfect && lastPerfect == 1)
                        {
                            UpdatedP2Perfect = CurrentP2Perfect + 1;
                        }
                        break;

                    case 3:
                        if (GoalP3Consecutive > CurrentP3Consecutive)
                        {
                            UpdatedP3Consecutive = CurrentP3Consecutive + 1;
                        }
                        if (GoalP3Perfect > CurrentP3Perfect && lastPerfect == 1)
                        {
                            UpdatedP3Perfect = CurrentP3Perfect + 1;
                        }
                        break;

                    case 4:
                        if (GoalP4Consecutive > CurrentP4Consecutive)
                        {
                            UpdatedP4Consecutive = CurrentP4Consecutive + 1;
                        }
                        if (GoalP4Perfect > CurrentP4Perfect && lastPerfect == 1)
                        {
                            UpdatedP4Perfect = CurrentP4Perfect + 1;
                        }
                        break;

                    case 5:
                        if (GoalP5Consecutive > CurrentP5Consecutive)
                        {
                            UpdatedP5Consecutive = CurrentP5Consecutive + 1;
                        }
                        if (GoalP5Perfect > CurrentP5Perfect && lastPerfect == 1)
                        {
                            UpdatedP5Perfect = CurrentP5Perfect + 1;
                        }
                        break;

                    case 6:
                        if (GoalP6Consecutive > CurrentP6Consecutive)
                        {
                            UpdatedP6Consecutive = CurrentP6Consecutive + 1;
                        }
                        if (GoalP6Perfect > CurrentP6Perfect && lastPerfect == 1)
                        {
                            UpdatedP6Perfect = CurrentP6Perfect + 1;
                        }
                        break;
                }
            }
            else if(userrank == 7)
            {
                // At rank 7 there are no goals, so the board's consecutive count always rises, and
                // its perfect run rises on a perfect board and drops to 0 on a flawed one.
                switch (lastBoard)
                {
                    case 1:
                        UpdatedP1Consecutive = CurrentP1Consecutive + 1;
                        if(lastPerfect == 1)
                        {
                            UpdatedP1ConsecutivePerfect = CurrentP1ConsecutivePerfect + 1;
                        }
                        else if (lastPerfect == 0)
                        {
                            UpdatedP1ConsecutivePerfect = 0;
                        }
                        break;

                    case 2:
                        UpdatedP2Consecutive = CurrentP2Consecutive + 1;
                        if (lastPerfect == 1)
                        {
                            UpdatedP2ConsecutivePerfect = CurrentP2ConsecutivePerfect + 1;
                        }
                        else if(lastPerfect == 0)
                        {
                            UpdatedP2ConsecutivePerfect = 0;
                        }
                        break;

                    case 3:
                        UpdatedP3Consecutive = CurrentP3Consecutive + 1;
                        if (lastPerfect == 1)
                        {
                            UpdatedP3ConsecutivePerfect = CurrentP3ConsecutivePerfect + 1;
                        }
                        else if (lastPerfect == 0)
                        {
                            UpdatedP3ConsecutivePerfect = 0;
                        }
                        break;

                    case 4:
                        UpdatedP4Consecutive = CurrentP4Consecutive + 1;
                        if (lastPerfect == 1)
                        {
                            UpdatedP4ConsecutivePerfect = CurrentP4ConsecutivePerfect + 1;
                        }
                        else if (lastPerfect == 0)
                        {
                            UpdatedP4ConsecutivePerfect = 0;
                        }
                        break;

                    case 5:
                        UpdatedP5Consecutive = CurrentP5Consecutive + 1;
                        if (lastPerfect == 1)
                        {
                            UpdatedP5ConsecutivePerfect = CurrentP5ConsecutivePerfect + 1;
                        }
                        else if (lastPerfect == 0)
                        {
                            UpdatedP5ConsecutivePerfect = 0;
                        }
                        break;

                    case 6:
                        UpdatedP6Consecutive = CurrentP6Consecutive + 1;
                        if (lastPerfect == 1)
                        {
                            UpdatedP6ConsecutivePerfect = CurrentP6ConsecutivePerfect + 1;
                        }
                        else if (lastPerfect == 0)
                        {
                            UpdatedP6ConsecutivePerfect = 0;
                        }
                        break;

                }
            }
            #endregion
        }
        else if (lastCorrect == 0)
        {
            // A wrong board clears the streak, except right after a promotion, when the streak is
            // kept once. saveStats then clears the Just Promoted flag. The perfect run always ends.
            UpdatedConsecutivePerfect = 0;
            // justPromoted is compared only with 1, so any other stored value lets the streak
            // reset.
            if(justPromoted != 1)
            {
                updatedStreak = 0;               
            }
            // Below rank 7 a board's consecutive run is cleared only while it is still under its
            // goal; once the run has met its goal, a wrong board leaves it there. At rank 7 every
            // Goal is 0, so the first test fails for non-negative counts and the else branch
            // clears both runs.
            switch (lastBoard)
            {
                case 1:
                    if (GoalP1Consecutive > CurrentP1Consecutive)
                    {
                        UpdatedP1Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP1Consecutive = 0;
                        UpdatedP1ConsecutivePerfect = 0;
                    }
                    break;

                case 2:
                    if (GoalP2Consecutive > CurrentP2Consecutive)
                    {
                        UpdatedP2Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP2Consecutive = 0;
                        UpdatedP2ConsecutivePerfect = 0;
                    }
                    break;

                case 3:
                    if (GoalP3Consecutive > CurrentP3Consecutive)
                    {
                        UpdatedP3Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP3Consecutive = 0;
                        UpdatedP3ConsecutivePerfect = 0;
                    }
                    break;

                case 4:
                    if (GoalP4Consecutive > CurrentP4Consecutive)
                    {
                        UpdatedP4Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP4Consecutive = 0;
                        UpdatedP4ConsecutivePerfect = 0;
                    }
                    break;

                case 5:
                    if (GoalP5Consecutive > CurrentP5Consecutive)
                    {
                        UpdatedP5Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP5Consecutive = 0;
                        UpdatedP5ConsecutivePerfect = 0;
                    }
                    break;

                case 6:
                    if (GoalP6Consecutive > CurrentP6Consecutive)
                    {
                        UpdatedP6Consecutive = 0;
                    }
                    else if (userrank == 7)
                    {
                        UpdatedP6Consecutive = 0;
                        UpdatedP6ConsecutivePerfect = 0;

                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Compares against bestStreak as loaded in Awake; only a strictly higher updatedStreak is
    /// saved and passed to pgio.reportScore, so equalling the best does nothing.
    /// </summary>
    public void checkBestStreak() {
        if (updatedStreak > bestStreak)
        {
            PlayerPrefs.SetInt("BestStreak", updatedStreak);
            pgio.reportScore(updatedStreak);
        }
    }

    /// <summary>
    /// The best-streak check and the CurrentStreak write happen whether or not the player was
    /// promoted, so the streak carries across a promotion.
    /// </summary>
    public void saveStats() {

        checkBestStreak();
        PlayerPrefs.SetInt("Just Promoted", 0);

        PlayerPrefs.SetInt("CurrentStreak", updatedStreak);
        // Without a promotion it stores the Updated counters for the levels the rank uses; rank 5,
        // for example, writes the total, the corners and P1 to P5 but leaves P6 untouched.
        if(!isPromoted){
            if(userrank != 7){
                PlayerPrefs.SetInt("CurrentTotal",UpdatedTotal);
                PlayerPrefs.SetInt("CurrentP1Perfect",UpdatedP1Perfect);
                PlayerPrefs.SetInt("CurrentCornersUL",UpdatedCornersUL);
                PlayerPrefs.SetInt("CurrentCornersUR",UpdatedCornersUR);
                PlayerPrefs.SetInt("CurrentCornersLL",UpdatedCornersLL);
                PlayerPrefs.SetInt("CurrentCornersLR",UpdatedCornersLR);
                PlayerPrefs.SetInt("CurrentP1Consecutive",UpdatedP1Consecutive);
                if(userrank >= 2){
                    PlayerPrefs.SetInt("CurrentP2Consecutive",UpdatedP2Consecutive);
                    PlayerPrefs.SetInt("CurrentP2Perfect",UpdatedP2Perfect);
                }
                if(userrank >= 3){
                    PlayerPrefs.SetInt("CurrentP3Consecutive",UpdatedP3Consecutive);
                    PlayerPrefs.SetInt("CurrentP3Perfect",UpdatedP3Perfect);
                }
                if(userrank >= 4){
                    PlayerPrefs.SetInt("CurrentP4Consecutive",UpdatedP4Consecutive);
                    PlayerPrefs.SetInt("CurrentP4Perfect",UpdatedP4Perfect);
                }
                if(userrank >= 5){
                    PlayerPrefs.SetInt("CurrentP5Consecutive",UpdatedP5Consecutive);
                    PlayerPrefs.SetInt("CurrentP5Perfect",UpdatedP5Perfect);
                }
                if(userrank >= 6){
                    PlayerPrefs.SetInt("CurrentP6Consecutive",UpdatedP6Consecutive);
                    PlayerPrefs.SetInt("CurrentP6Perfect",UpdatedP6Perfect);
                }
            }
            else if(userrank == 7){
                // Rank 7 writes all six boards' runs and perfect runs, with no totals or corners.
                PlayerPrefs.SetInt("CurrentP1Consecutive",UpdatedP1Consecutive);
                PlayerPrefs.SetInt("CurrentP2Consecutive",UpdatedP2Consecutive);
                PlayerPrefs.SetInt("CurrentP3Consecutive",UpdatedP3Consecutive);
                PlayerPrefs.SetInt("CurrentP4Consecutive",UpdatedP4Consecutive);
                PlayerPrefs.SetInt("CurrentP5Consecutive",UpdatedP5Consecutive);
                PlayerPrefs.SetInt("CurrentP6Consecutive",UpdatedP6Consecutive);
                PlayerPrefs.SetInt("CurrentConsecutivePerfect",UpdatedConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP1ConsecutivePerfect",UpdatedP1ConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP2ConsecutivePerfect", UpdatedP2ConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP3ConsecutivePerfect", UpdatedP3ConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP4ConsecutivePerfect", UpdatedP4ConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP5ConsecutivePerfect", UpdatedP5ConsecutivePerfect);
                PlayerPrefs.SetInt("CurrentP6ConsecutivePerfect", UpdatedP6ConsecutivePerfect);
            }
        }else if(isPromoted){
            // A promotion clears every progress counter so the new stripe or rank starts from
            // zero, then stores the rank and stripes set by promoteIfPromoted.
            PlayerPrefs.SetInt("CurrentTotal",0);
            PlayerPrefs.SetInt("CurrentP1Consecutive",0);
            PlayerPrefs.SetInt("CurrentP1Perfect",0);
            PlayerPrefs.SetInt("CurrentCornersUL",0);
            PlayerPrefs.SetInt("CurrentCornersUR",0);
            PlayerPrefs.SetInt("CurrentCornersLL",0);
            PlayerPrefs.SetInt("CurrentCornersLR",0);
            PlayerPrefs.SetInt("CurrentP2Consecutive",0);
            PlayerPrefs.SetInt("CurrentP2Perfect",0);
            PlayerPrefs.SetInt("CurrentP3Consecutive",0);
            PlayerPrefs.SetInt("CurrentP3Perfect",0);
            PlayerPrefs.SetInt("CurrentP4Consecutive",0);
            PlayerPrefs.SetInt("CurrentP4Perfect",0);
            PlayerPrefs.SetInt("CurrentP5Consecutive",0);
            PlayerPrefs.SetInt("CurrentP5Perfect",0);
            PlayerPrefs.SetInt("CurrentP6Consecutive",0);
            PlayerPrefs.SetInt("CurrentP6Perfect",0);
            PlayerPrefs.SetInt("Level Beginner",1);
            PlayerPrefs.SetInt("Player Level", updatedRank);
            PlayerPrefs.SetInt("Player Stripes", updatedStripes);
            // The rank 7 perfect runs are cleared only when the rank before this promotion was 7.
            if(userrank == 7){
                PlayerPrefs.SetInt("CurrentConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP1ConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP2ConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP3ConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP4ConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP5ConsecutivePerfect", 0);
                PlayerPrefs.SetInt("CurrentP6ConsecutivePerfect", 0);
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
