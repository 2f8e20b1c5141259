using UnityEngine;

/// <summary>
/// The player's belt and stripes, read on Awake so the board scripts can use them from Start.
/// </summary>
public class userRank : MonoBehaviour
{
    public enum Belt { White = 1, Yellow, Green, Blue, Purple, Brown, Black }

    public int level;
    public int Stripes;
    public Belt currentRank;

    void Awake()
    {
        level = PlayerPrefs.GetInt("Player Level");
        Stripes = PlayerPrefs.GetInt("Player Stripes");
        currentRank = (Belt)level;
    }
}
