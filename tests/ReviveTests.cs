/*
 * Plays death and revival in the scene at build index 5, starting from a chosen gem balance. Load
 * saves the balance before the level starts and caches the player and the revival dialog
 * singleton. ReachCheckpoint touches the checkpoint at x 4 and then moves the player to x 9, so a
 * player who is later put back at x 4 proves the checkpoint was used. Die deals full damage and
 * runs past the delay before the dialog opens. AssertRevivedAtCheckpoint is the shared check after
 * every kind of revival.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Job 5: get hurt, die, revive (with the video revivals of jobs 16 and 17).</summary>
public class ReviveTests : EngineTest
{
    GameObject player;
    DialogRevival revival;

    void Load(int gems)
    {
        // Saved before StartLevel, so the balance is in place when the level starts.
        PlayerPrefs.SetInt("SumGems", gems);
        StartLevel(5);
        player = Find("Player");
        revival = Singleton<DialogRevival>.Instance;
    }

    void ReachCheckpoint()
    {
        player.transform.position = new Vector3(4, 0);
        LevelScene.Touch(player, Find("CheckPoint"));
        player.transform.position = new Vector3(9, 0);
    }

    void Die()
    {
        // Damage 1 empties the health bar. 1.52 s covers the delay seen in GetHurtDieAndRevive,
        // where the dialog is absent at 1.4 s and present by 1.5 s.
        player.GetComponent<PlayerControl>().HeathPlayer(1f);
        EngineHost.Run(1.52f);
    }

    bool Open(string dialog) { return Find(dialog) != null; }

    void AssertRevivedAtCheckpoint()
    {
        Assert.True(player.activeSelf);
        Assert.Equal(new Vector3(4, 0), player.transform.position);
        Assert.Equal(1f, HandleProgressBarPlayer.slider.value);
        Assert.False(Open("DialogRevival"));
        // The move control is expected back only after one more frame.
        EngineHost.Frame();
        Assert.NotNull(Find("MoveUI"));
    }

    [Fact]
    public void GetHurtDieAndRevive()
    {
        Load(40);
        ReachCheckpoint();
        player.GetComponent<PlayerControl>().HeathPlayer(0.3f);
        // Health starts at 1, so 0.3 damage leaves 0.7 on the slider.
        Assert.Equal(0.7f, HandleProgressBarPlayer.slider.value, 3);
        Assert.True(AudioManager.instance.SoundHurt.source.isPlaying);
        player.GetComponent<PlayerControl>().HeathPlayer(0.7f);
        EngineHost.Frame();
        Assert.True(player.GetComponent<Animator>().GetBool("Die"));
        Assert.Null(Find("MoveUI"));
        EngineHost.Run(1.4f);
        Assert.False(Open("DialogRevival"));
        EngineHost.Run(0.1f);
        Assert.False(player.activeSelf);
        Assert.True(Open("DialogRevival"));

        // The first gem revival costs 10, so 40 becomes 30 both on the label and in preferences.
        revival.ButtonGem();
        Assert.Equal("30", Get<UILabel>("CoinsLabel").text);
        Assert.Equal(30, PlayerPrefs.GetInt("SumGems"));
        AssertRevivedAtCheckpoint();
    }

    [Fact]
    public void GemPriceRisesByTenAndTooFewGemsToast()
    {
        Load(40);
        ReachCheckpoint();
        Die();
        revival.ButtonGem();
        Die();
        // Price trace: the first revival costs 10 (40 to 30) and the second shows 20 (30 to 10).
        // The third would need 30, so it shows a toast, keeps the dialog open and leaves 10 gems.
        Assert.Equal("20", revival.labelGems.text);
        revival.ButtonGem();
        Assert.Equal("10", Get<UILabel>("CoinsLabel").text);
        Die();
        revival.ButtonGem();
        Assert.Equal("Not enough gems", Get<UILabel>("Toast").text);
        Assert.Equal("10", Get<UILabel>("CoinsLabel").text);
        Assert.True(Open("DialogRevival"));
    }

    [Fact]
    public void WithoutCheckpointOrAfterThreeRevivalsTheFailDialogOpens()
    {
        Load(100);
        // No checkpoint has been touched, so dying here, along with contact with a Fire-tagged
        // collider, goes straight to the fail dialog with exactly one level_lost analytics event.
        player.GetComponent<PlayerControl>().HeathPlayer(1f);
        player.SendMessage("OnTriggerStay2D", Tagged("Fire").GetComponent<Collider2D>());
        EngineHost.Run(1.52f);
        Assert.Single(Firebase.Analytics.FirebaseAnalytics.events, e => e.StartsWith("level_lost"));
        Assert.True(Open("DialogLevelFail"));
        Assert.False(Open("DialogRevival"));

        Load(100);
        ReachCheckpoint();
        // Three gem revivals cost 10 + 20 + 30 and leave 40 gems. The fourth death still opens the
        // fail dialog, so the limit is the count of revivals, not the gems.
        for (int i = 0; i < 3; i++) { Die(); revival.ButtonGem(); }
        Die();
        Assert.True(Open("DialogLevelFail"));
        Assert.False(Open("DialogRevival"));
    }

    [Fact]
    public void RevivalCountsDownFromSixThenFails()
    {
        Load(0);
        ReachCheckpoint();
        Die();
        EngineHost.Frame();
        // One frame after the dialog opens, the timer reads 5. The dialog is still open at 5.9 s
        // and has given way to the fail dialog by 6 s.
        Assert.Equal("5", revival.timer.text);
        EngineHost.Run(5.9f);
        Assert.True(Open("DialogRevival"));
        Assert.False(Open("DialogLevelFail"));
        EngineHost.Run(0.1f);
        Assert.False(Open("DialogRevival"));
        Assert.True(Open("DialogLevelFail"));
    }

    [Fact]
    public void VideoRevivalToastsWithoutAnAdAndRevivesWhenWatched()
    {
        Load(0);
        new GameObject("Admob").AddComponent<AdmobBase>();
        new GameObject("AdmobVideo").AddComponent<AdmobVideo>();
        ReachCheckpoint();
        Die();
        // With no ad loaded, the video button only shows a toast and the dialog stays open. After
        // a filled request and one frame, the same button revives the player.
        revival.ButtonRevival();
        Assert.Equal("Video Unavailable!", Get<UILabel>("Toast").text);
        Assert.True(Open("DialogRevival"));

        MobileAds.SetFillForTest(true);
        AdmobVideo.Instance.RequestVideo();
        EngineHost.Frame();
        revival.ButtonRevival();
        AssertRevivedAtCheckpoint();
    }

    [Fact]
    public void UnityAdsVideoThatFailsStillRevives()
    {
        Load(0);
        UnityVideoAds ads = new GameObject("UnityAds").AddComponent<UnityVideoAds>();
        ads.InitUnityAds();
        ReachCheckpoint();
        Die();
        // The test name says this video fails, yet the player is still revived at the checkpoint.
        ads.ShowVideo();
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID", UnityEngine.Advertisements.Advertisement.gameId);
        AssertRevivedAtCheckpoint();
    }
}
