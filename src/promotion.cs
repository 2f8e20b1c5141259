/*
 * On Start, resets "Correct" to 0, stores 1 under "Just Promoted" and reads it back into jp, then
 * reads "Player Level". It maps that level to a belt or stripe achievement ID and unlocks it
 * through playGamesio.
 */
using UnityEngine;
using UnityEngine.UI;

public class promotion : MonoBehaviour
{
    public int jp;
    public int playerLevel;

    public playGamesio pgio;

    string beltCombo;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Correct", 0);

        PlayerPrefs.SetInt("Just Promoted", 1);
        jp = PlayerPrefs.GetInt("Just Promoted");
        // The level read here must already be the promoted level, since it alone chooses the
        // achievement.
        playerLevel = PlayerPrefs.GetInt("Player Level");

        updatePlayGames(playerLevel);
    }

    public void updatePlayGames(int pl)
    {
        // Levels 2 to 7 each map to one ID, from yellow belt at level 2 to brown stripe at level
        // 7.
        switch (pl)
        {
            case 2:
                beltCombo = "YOUR_ACHIEVEMENT_ID_YELLOW_BELT";
                break;
            case 3:
                beltCombo = "YOUR_ACHIEVEMENT_ID_YELLOW_STRIPE";
                break;
            case 4:
                beltCombo = "YOUR_ACHIEVEMENT_ID_BLUE_BELT";
                break;
            case 5:
                beltCombo = "YOUR_ACHIEVEMENT_ID_BLUE_STRIPE";
                break;
            case 6:
                beltCombo = "YOUR_ACHIEVEMENT_ID_BROWN_BELT";
                break;
            case 7:
                beltCombo = "YOUR_ACHIEVEMENT_ID_BROWN_STRIPE";
                break;
        }
        pgio.unlockAchievement(beltCombo);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
