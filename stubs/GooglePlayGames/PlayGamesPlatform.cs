// Stand-in for GooglePlayGames (the sign-in and leaderboard service), which can't be had here:
// Activate makes it Social.Active; there is no sign-in, so Authenticate and ReportScore answer
// false; ShowLeaderboardUI only logs.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder { public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); } }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config) { }
        public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { Debug.Log("Sign-in: no sign-in service here"); callback(false); }
        public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
        public void ShowLeaderboardUI() { Debug.Log("Leaderboard UI"); }
    }
}
