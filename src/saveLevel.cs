/*
 * Holds the player's rank, stripes and per-category goals and current scores. Start loads current
 * scores from PlayerPrefs, gated by stripes and rank. Update re-reads every goal on each frame.
 * saveThisLevel and saveScores write the rank, stripes and all current scores back, and resetAll
 * clears the start and tutorial state.
 */
using UnityEngine;

public class saveLevel : MonoBehaviour
{
    /// <summary>
    /// Range only limits the Inspector slider to 1 to 7 and 0 to 4; values loaded in Start are not
    /// clamped to it.
    /// </summary>
    [Range(1, 7)]
    public int userrank;
    [Range(0, 4)]
    public int userstripes;

    /// <summary>
    /// Goals are private but serialized so they show in the Inspector; Update overwrites them from
    /// PlayerPrefs on every frame, so Inspector edits do not last during play.
    /// </summary>
    [SerializeField]
    int GoalTotal;
    /// <summary>
    /// Current scores are public so other components can change them before saveScores writes them
    /// out.
    /// </summary>
    public int CurrentTotal;

    [SerializeField]
    int GoalP1Consecutive;
    public int CurrentP1Consecutive;

    [SerializeField]
    int GoalP1Perfect;
    public int CurrentP1Perfect;

    [SerializeField]
    int GoalCornersUL;
    public int CurrentCornersUL;

    [SerializeField]
    int GoalCornersUR;
    public int CurrentCornersUR;

    [SerializeField]
    int GoalCornersLL;
    public int CurrentCornersLL;

    [SerializeField]
    int GoalCornersLR;
    public int CurrentCornersLR;

    [SerializeField]
    int GoalP2Consecutive;
    public int CurrentP2Consecutive;

    [SerializeField]
    int GoalP2Perfect;
    public int CurrentP2Perfect;

    [SerializeField]
    int GoalP3Consecutive;
    public int CurrentP3Consecutive;

    [SerializeField]
    int GoalP3Perfect;
    public int CurrentP3Perfect;

    [SerializeField]
    int GoalP4Consecutive;
    public int CurrentP4Consecutive;

    [SerializeField]
    int GoalP4Perfect;
    public int CurrentP4Perfect;

    [SerializeField]
    int GoalP5Consecutive;
    public int CurrentP5Consecutive;

    [SerializeField]
    int GoalP5Perfect;
    public int CurrentP5Perfect;

    [SerializeField]
    int GoalP6Consecutive;
    public int CurrentP6Consecutive;

    [SerializeField]
    int GoalP6Perfect;
    public int CurrentP6Perfect;


    // Use this for initialization
    void Start()
    {
        userrank = PlayerPrefs.GetInt("Player Level");
        userstripes = PlayerPrefs.GetInt("Player Stripes");

        // The total is loaded whatever the rank or stripes.
        CurrentTotal = PlayerPrefs.GetInt("CurrentTotal");

        // P1 and corner scores load only once the player has a stripe; with 0 stripes they keep
        // their serialized values.
        if (userstripes >= 1)
        {
            CurrentP1Consecutive = PlayerPrefs.GetInt("CurrentP1Consecutive");
            CurrentP1Perfect = PlayerPrefs.GetInt("CurrentP1Perfect");
            CurrentCornersUL = PlayerPrefs.GetInt("CurrentCornersUL");
            CurrentCornersUR = PlayerPrefs.GetInt("CurrentCornersUR");
            CurrentCornersLL = PlayerPrefs.GetInt("CurrentCornersLL");
            CurrentCornersLR = PlayerPrefs.GetInt("CurrentCornersLR");
        }

        // Each later tier loads once the rank reaches it. Example: rank 4 loads the P2, P3 and P4
        // pairs, while P5 and P6 keep their serialized values.
        if (userrank >= 2)
        {
            CurrentP2Consecutive = PlayerPrefs.GetInt("CurrentP2Consecutive");
            CurrentP2Perfect = PlayerPrefs.GetInt("CurrentP2Perfect");
        }

        if (userrank >= 3)
        {
            CurrentP3Consecutive = PlayerPrefs.GetInt("CurrentP3Consecutive");
            CurrentP3Perfect = PlayerPrefs.GetInt("CurrentP3Perfect");
        }

        if (userrank >= 4)
        {
            CurrentP4Consecutive = PlayerPrefs.GetInt("CurrentP4Consecutive");
            CurrentP4Perfect = PlayerPrefs.GetInt("CurrentP4Perfect");
        }

        if (userrank >= 5)
        {
            CurrentP5Consecutive = PlayerPrefs.GetInt("CurrentP5Consecutive");
            CurrentP5Perfect = PlayerPrefs.GetInt("CurrentP5Perfect");
        }

        if (userrank >= 6)
        {
            CurrentP6Consecutive = PlayerPrefs.GetInt("CurrentP6Consecutive");
            CurrentP6Perfect = PlayerPrefs.GetInt("CurrentP6Perfect");
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Polling on each frame picks up goals written elsewhere without a reload; a missing key
        // reads 0.
        GoalTotal = PlayerPrefs.GetInt("GoalTotal");

        GoalP1Consecutive = PlayerPrefs.GetInt("GoalP1Consecutive");
        GoalP1Perfect = PlayerPrefs.GetInt("GoalP1Perfect");
        GoalCornersUL = PlayerPrefs.GetInt("GoalCornersUL");
        GoalCornersUR = PlayerPrefs.GetInt("GoalCornersUR");
        GoalCornersLL = PlayerPrefs.GetInt("GoalCornersLL");
        GoalCornersLR = PlayerPrefs.GetInt("GoalCornersLR");

        GoalP2Consecutive = PlayerPrefs.GetInt("GoalP2Consecutive");
        GoalP2Perfect = PlayerPrefs.GetInt("GoalP2Perfect");

        GoalP3Consecutive = PlayerPrefs.GetInt("GoalP3Consecutive");
        GoalP3Perfect = PlayerPrefs.GetInt("GoalP3Perfect");

        GoalP4Consecutive = PlayerPrefs.GetInt("GoalP4Consecutive");
        GoalP4Perfect = PlayerPrefs.GetInt("GoalP4Perfect");

        GoalP5Consecutive = PlayerPrefs.GetInt("GoalP5Consecutive");
        GoalP5Perfect = PlayerPrefs.GetInt("GoalP5Perfect");

        GoalP6Consecutive = PlayerPrefs.GetInt("GoalP6Consecutive");
        GoalP6Perfect = PlayerPrefs.GetInt("GoalP6Perfect");

    }

    public void saveThisLevel()
    {
        Debug.Log("Button was clicked");
        // Writes whatever userrank and userstripes hold at click time, either loaded in Start or
        // set in the Inspector.
        PlayerPrefs.SetInt("Player Level", userrank);
        PlayerPrefs.SetInt("Player Stripes", userstripes);
        PlayerPrefs.SetInt("Level Beginner", 1);

    }

    /// <summary>
    /// Writes all 17 current-score keys whatever the rank, so scores Start skipped are saved with
    /// their in-memory values.
    /// </summary>
    public void saveScores()
    {
        PlayerPrefs.SetInt("CurrentTotal", CurrentTotal);

        PlayerPrefs.SetInt("CurrentP1Consecutive", CurrentP1Consecutive);
        PlayerPrefs.SetInt("CurrentP1Perfect", CurrentP1Perfect);
        PlayerPrefs.SetInt("CurrentCornersUL", CurrentCornersUL);
        PlayerPrefs.SetInt("CurrentCornersUR", CurrentCornersUR);
        PlayerPrefs.SetInt("CurrentCornersLL", CurrentCornersLL);
        PlayerPrefs.SetInt("CurrentCornersLR", CurrentCornersLR);

        PlayerPrefs.SetInt("CurrentP2Consecutive", CurrentP2Consecutive);
        PlayerPrefs.SetInt("CurrentP2Perfect", CurrentP2Perfect);

        PlayerPrefs.SetInt("CurrentP3Consecutive", CurrentP3Consecutive);
        PlayerPrefs.SetInt("CurrentP3Perfect", CurrentP3Perfect);

        PlayerPrefs.SetInt("CurrentP4Consecutive", CurrentP4Consecutive);
        PlayerPrefs.SetInt("CurrentP4Perfect", CurrentP4Perfect);

        PlayerPrefs.SetInt("CurrentP5Consecutive", CurrentP5Consecutive);
        PlayerPrefs.SetInt("CurrentP5Perfect", CurrentP5Perfect);

        PlayerPrefs.SetInt("CurrentP6Consecutive", CurrentP6Consecutive);
        PlayerPrefs.SetInt("CurrentP6Perfect", CurrentP6Perfect);

        // "Level Beginner" becomes 0 here, while saveThisLevel and resetAll set it to 1.
        PlayerPrefs.SetInt("Level Beginner", 0);
    }

    /// <summary>
    /// Touches only "Started", "Level Beginner" and "tutored"; rank, stripes, goals and scores stay
    /// stored.
    /// </summary>
    public void resetAll()
    {
        PlayerPrefs.DeleteKey("Started");
        PlayerPrefs.SetInt("Level Beginner", 1);

        PlayerPrefs.SetInt("tutored", 0);
    }
}
