/*
 * Sets up Google Play Games as the Social platform and submits the saved last level as a
 * leaderboard score. Awake configures and activates the platform before Start signs in. The score
 * is sent when sign-in succeeds. Start also sends it if the user already counts as authenticated
 * right after the sign-in call.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayService : Singleton<GooglePlayService>
{
    void Awake()
    {
        var config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    // Use this for initialization
    void Start()
    {
        LoginGoogle();

        if (Social.localUser.authenticated)
        {
            // GetInt returns 0 for a missing LevelLast key, so a fresh install reports 0.
            AddScoreLeaderBoard(PlayerPrefs.GetInt("LevelLast"));
        }
    }

    public void LoginGoogle()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                print("Success");
                AddScoreLeaderBoard(PlayerPrefs.GetInt("LevelLast"));

            }
            else
            {
                print("Fail");
            }
        });
    }

    /// <summary>
    /// Reports to one fixed leaderboard; the outcome is only printed.
    /// </summary>
    public static void AddScoreLeaderBoard(long score)
    {
       
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) =>
            {
                if (success)
                {
                    print("Successful");
                }
                else
                {
                    print("Error");
                }
            });
        
    }

    public void ShowLeaderBoardUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // When the user is not signed in, no leaderboard is shown; this only starts sign-in,
            // so the player must ask again.
            LoginGoogle();
        }
    }
}
