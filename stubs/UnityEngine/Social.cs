// Stand-in for the Unity engine's Social API: it hands each call to the active platform, which a
// plug-in may set; the default one has no account and answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new LocalPlatform();

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        class LocalPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser
            {
                get { return this; }
            }

            /// <summary>
            /// Answers false at once, whereas Unity's built-in local platform marks the user signed
            /// in and answers true.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }

            public void ReportProgress(string achievementID, double progress, Action<bool> callback)
            {
                callback(false);
            }

            public void ReportScore(long score, string board, Action<bool> callback)
            {
                callback(false);
            }
        }
    }
}
