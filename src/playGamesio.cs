/*
 * Sets up Google Play Games with a default client configuration on Start, makes it the active
 * Social platform and signs the local user in; achievements are reported at 100 percent progress
 * and scores go to one fixed leaderboard ID, with every callback result ignored.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System;



public class playGamesio : MonoBehaviour
{
    static Action<bool> completeNull;
    static Action<bool> reportBad;
    static Action<bool> reportCon;

    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        // Activate must follow InitializeInstance and come before SignIn, since the Social calls
        // below go through whichever platform is active.
        PlayGamesPlatform.Activate();

        SignIn();
    }

    void SignIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
        });
    }

    public void unlockAchievement(string achID)
    {
        Social.ReportProgress(achID, 100, (bool success) =>
        {
        });
    }

    public void reportScore(int streakScore)
    {
        Social.ReportScore(streakScore, "YOUR_LEADERBOARD_ID", (bool success) =>
        {
        });
    }
}
