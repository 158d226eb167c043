// Stand-in for the Unity engine: sign-in stand-in, the user is never authenticated.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser user = new StandInLocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social.ShowLeaderboardUI (stand-in, nothing shown)");
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null) callback(false);
        }

        /// <summary>
        /// Authentication here always fails and authenticated is always false, while in Unity the
        /// outcome comes from the active social platform.
        /// </summary>
        private sealed class StandInLocalUser : ILocalUser
        {
            public string userName { get { return ""; } }
            public string id { get { return ""; } }
            public bool authenticated { get { return false; } }

            public void Authenticate(Action<bool> callback)
            {
                if (callback != null) callback(false);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
