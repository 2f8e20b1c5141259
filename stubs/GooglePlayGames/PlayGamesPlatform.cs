// Stand-in for the Google Play Games plug-in, a sign-in service that can't be had here. There is no
// Play Games account: each call prints what was asked and answers false.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;

        /// <summary>
        /// The configuration is dropped here, whereas the plug-in keeps it to set up its client.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            instance = instance ?? new PlayGamesPlatform();
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        public void Authenticate(Action<bool> callback)
        {
            Debug.Log("Play Games: sign-in asked");
            callback(false);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementID + " progress " + progress);
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " to leaderboard " + board);
            callback(false);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
