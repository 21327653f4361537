/*
 * Covers starting a level, picking up coins, collecting lamps, and winning with saved progress.
 * Each test sets PlayerPrefs or static flags first, loads a level by build index, touches items
 * through LevelScene.Touch, and reads labels, audio, sprites and saved keys. WinLevel is shared by
 * the victory tests.
 */
using System.Collections.Generic;
using MadLevelManager;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1, 3 and 4: start a level, collect coins, collect lamps and win.</summary>
public class LevelTests : EngineTest
{
    GameObject Player { get { return Find("Player"); } }

    void WinLevel()
    {
        // Lamps already collected are gone from the scene, so only the ones still present are
        // touched before the victory point.
        for (int i = 1; i <= 3; i++) if (Find("Lamp" + i) != null) LevelScene.Touch(Player, Find("Lamp" + i));
        LevelScene.Touch(Player, Find("VictoryPoint"));
        EngineHost.Run(2.1f);
    }

    [Fact]
    public void StartALevel()
    {
        // With 7 gems saved, build index 5 must start level 1: label 7, no stars, World1 music
        // playing, BG1, no intro, controls shown, and analytics level "1".
        PlayerPrefs.SetInt("SumGems", 7);
        StartLevel(5);
        EngineHost.Frame();

        Assert.Equal("7", Get<UILabel>("CoinsLabel").text);
        foreach (string star in new[] { "Star1", "Star2", "Star3", "Star11", "Star22", "Star33" }) Assert.Null(Find(star));
        Assert.Equal("World1", AudioManager.instance.bgMusic.clip.name);
        Assert.True(AudioManager.instance.bgMusic.isPlaying);
        Assert.Equal("BG1", Get<SpriteRenderer>("Background").sprite.name);
        Assert.Null(Find("Intro"));
        Assert.NotNull(Find("MoveUI"));
        Assert.Equal("1", Firebase.Analytics.FirebaseAnalytics.userProperties["level"]);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void MusicAndBackgroundFollowTheLevel()
    {
        var expected = new Dictionary<int, string> { { 9, "World1" }, { 10, "Boss1" }, { 11, "World2" }, { 20, "World2" }, { 21, "World3" }, { 30, "Boss3" } };
        foreach (var pair in expected)
        {
            // The build index is the level plus 4, so level 9 loads index 13. The background is
            // "BG" plus the tens digit plus one, so level 9 gives BG1 and level 20 gives BG3.
            StartLevel(pair.Key + 4);
            Assert.Equal(pair.Value, AudioManager.instance.bgMusic.clip.name);
            Assert.Equal("BG" + (pair.Key / 10 + 1), Get<SpriteRenderer>("Background").sprite.name);
        }
    }

    [Fact]
    public void IntroStoryPlaysOnTheFirstLevelAfterLevelSelectUntilItEndsOrIsSkipped()
    {
        // With tutsLevel1 set, level 1 shows Intro and hides MoveUI. About 20 s later the intro
        // has faded, the controls are back and the flag is cleared.
        GameControlerLevel.tutsLevel1 = true;
        StartLevel(5);
        EngineHost.Frame();
        Assert.True(Find("Intro").activeSelf);
        Assert.Null(Find("MoveUI"));
        EngineHost.Run(3.1f);
        Assert.Equal(0f, Find("Story1").transform.localPosition.y, 2);
        EngineHost.Run(17f);
        Assert.Equal(0f, Get<TweenAlpha>("Intro").value);
        Assert.NotNull(Find("MoveUI"));
        Assert.False(GameControlerLevel.tutsLevel1);

        // Skipping removes Intro within one frame. Build index 6 never shows it, even with the
        // flag set.
        GameControlerLevel.tutsLevel1 = true;
        StartLevel(5);
        Get<IntroStoryUI>("IntroStory").ButtonSkip();
        EngineHost.Frame();
        Assert.Null(Find("Intro"));
        Assert.NotNull(Find("MoveUI"));

        GameControlerLevel.tutsLevel1 = true;
        StartLevel(6);
        Assert.Null(Find("Intro"));
    }

    [Fact]
    public void CollectCoins()
    {
        // Each coin adds one to the label and plays the item sound. The coin is gone by the next
        // frame and leaves CoinEffect under Items.
        PlayerPrefs.SetInt("SumGems", 10);
        StartLevel(5);
        GameObject coin = Find("Coin1");
        LevelScene.Touch(Player, coin);
        Assert.Equal("11", Get<UILabel>("CoinsLabel").text);
        Assert.True(AudioManager.instance.SoundItems.source.isPlaying);
        EngineHost.Frame();
        Assert.True(coin == null);
        Assert.Equal("CoinEffect(Clone)", Find("Items").transform.GetChild(0).name);
        LevelScene.Touch(Player, Find("Coin2"));
        Assert.Equal("12", Get<UILabel>("CoinsLabel").text);
    }

    [Fact]
    public void CollectLampsAndWin()
    {
        // Four saved gems plus one coin give the 5 saved on victory. Lamp1 alone lights only
        // Star11.
        PlayerPrefs.SetInt("SumGems", 4);
        StartLevel(5);
        LevelScene.Touch(Player, Find("Coin1"));
        LevelScene.Touch(Player, Find("Lamp1"));
        Assert.NotNull(Find("Star11"));
        Assert.Null(Find("Star22"));
        WinLevel();

        // Winning level 1 saves LevelLast 2 and three stars for both the level and the world. It
        // also marks Level01 completed, with star_3, in MadLevelProfile.
        Assert.True(Find("DialogVictory").activeSelf);
        Assert.NotNull(Find("Star1")); Assert.NotNull(Find("Star2")); Assert.NotNull(Find("Star3"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLast"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("StarLevel5"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("StarWorld"));
        Assert.Equal(5, PlayerPrefs.GetInt("SumGems"));
        Assert.True(MadLevelProfile.IsCompleted("Level01"));
        Assert.True(MadLevelProfile.GetLevelBoolean("Level01", "star_3"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void VictoryNeedsAllThreeLamps()
    {
        StartLevel(5);
        LevelScene.Touch(Player, Find("Lamp1"));
        LevelScene.Touch(Player, Find("Lamp2"));
        LevelScene.Touch(Player, Find("VictoryPoint"));
        // With only two lamps, the victory point shows a toast and no victory. The toast is
        // disabled by 3 s, and LevelLast stays 0.
        Assert.Equal("You should collect all 3 Lamps to victory", Get<UILabel>("Toast").text);
        EngineHost.Run(3f);
        Assert.Null(Find("DialogVictory"));
        Assert.False(Get<UILabel>("Toast").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelLast"));
    }

    [Fact]
    public void StarsAndUnlockOnlyImprove()
    {
        // Raising the level from 2 to 3 stars adds only the difference to the world total (10 + 1
        // = 11). LevelLast 9 is not lowered, and a repeat 3-star win adds nothing.
        PlayerPrefs.SetFloat("StarLevel5", 2);
        PlayerPrefs.SetFloat("StarWorld", 10);
        PlayerPrefs.SetInt("LevelLast", 9);
        StartLevel(5);
        WinLevel();
        Assert.Equal(11f, PlayerPrefs.GetFloat("StarWorld"));
        Assert.Equal(9, PlayerPrefs.GetInt("LevelLast"));

        StartLevel(5);
        WinLevel();
        Assert.Equal(11f, PlayerPrefs.GetFloat("StarWorld"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("StarLevel5"));
    }
}
