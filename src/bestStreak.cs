/*
 * Shows the saved best streak in this object's Text, once in Awake, falling back to 0 when no
 * value has been stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class bestStreak : MonoBehaviour
{
    int best;
    void Awake()
    {
        if(PlayerPrefs.HasKey("BestStreak"))
        {
            best = PlayerPrefs.GetInt("BestStreak");
        }
        else
        {
            best = 0;
        }
        Text change = gameObject.GetComponent<Text>();
        change.text = best.ToString();
    }

}
