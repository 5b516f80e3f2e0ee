// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform): activating it makes it the platform
// behind UnityEngine.Social (the in-memory stand-in); its leaderboard UI only logs.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Instance { get { return instance; } }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            Debug.Log("PlayGamesPlatform: activated as the Social platform");
            return instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("PlayGamesPlatform: showing leaderboard " + leaderboardId);
        }

        public void SignOut()
        {
            Social.SignOutLocalUser();
        }
    }
}
