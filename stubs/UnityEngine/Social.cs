// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) backed by the Google Play Games
// service: a local player who always signs in, leaderboards and achievements kept in memory, UIs that only log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static LocalUser user = new LocalUser();
        static readonly List<IScore> scores = new List<IScore>();

        /// <summary>Achievement id -> last progress reported (100 = unlocked). Read by tests.</summary>
        public static readonly Dictionary<string, double> reportedAchievements = new Dictionary<string, double>();

        static Social() { EngineHost.Resetting += Reset; }

        static void Reset()
        {
            user = new LocalUser();
            scores.Clear();
            reportedAchievements.Clear();
            Active = null;
        }

        /// <summary>The platform the calls go to (set by a platform's Activate).</summary>
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser { get { return user; } }

        internal static void SignOutLocalUser()
        {
            user.authenticated = false;
            Log("local user " + user.userName + " signed out");
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok) scores.Add(new Score { value = score, leaderboardID = board, userID = user.id, date = DateTime.Now });
            Log(ok ? "score " + score + " reported to leaderboard " + board : "score " + score + " not reported: not signed in");
            if (callback != null) callback(ok);
        }

        /// <summary>The scores of that leaderboard, highest first.</summary>
        public static void LoadScores(string board, Action<IScore[]> callback)
        {
            IScore[] found = scores.Where(s => s.leaderboardID == board).OrderByDescending(s => s.value).ToArray();
            Log("loaded " + found.Length + " scores of leaderboard " + board);
            if (callback != null) callback(found);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok) reportedAchievements[achievementID] = progress;
            Log(ok ? "achievement " + achievementID + " progress " + progress : "achievement " + achievementID + " not reported: not signed in");
            if (callback != null) callback(ok);
        }

        public static void ShowAchievementsUI()
        {
            Log("showing achievements (" + string.Join(", ", reportedAchievements.Keys) + ")");
        }

        internal static void Log(string what)
        {
            Debug.Log("Social" + (Active != null ? " (" + Active.GetType().Name + ")" : "") + ": " + what);
        }

        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public string userName { get { return "LocalPlayer"; } }
            public string id { get { return "local"; } }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in succeeds at once and every time here, whereas the platform behind
                // Unity's Social API may fail, show its own sign-in screen or answer later.
                authenticated = true;
                Log("local user " + userName + " signed in");
                if (callback != null) callback(true);
            }
        }

        sealed class Score : IScore
        {
            public long value { get; set; }
            public string formattedValue { get { return value.ToString(); } }
            public string leaderboardID { get; set; }
            public string userID { get; set; }
            public DateTime date { get; set; }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }

    /// <summary>
    /// Declares only Authenticate, whereas Unity's ILocalUser also exposes authenticated, userName,
    /// id and the rest of IUserProfile, so callers cannot read them through this interface here.
    /// </summary>
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
        string formattedValue { get; }
        string leaderboardID { get; }
        string userID { get; }
        DateTime date { get; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Present because the scripts import this namespace; no member is called.</summary>
    public class GameCenterPlatform { }
}
