/*
 * Drives the menu, level-select and promotion dialogs and checks what they visibly change: active
 * flags, scales, sprite names, the active scene, saved preferences and the list of opened URLs.
 * LoadMenu registers a builder for one build-list scene that creates the menu and level
 * controllers, both sharing one hidden loading object, and then starts that scene. Tests that need
 * those controllers must call it first. Timed checks run the host in short slices on each side of
 * an expected moment and assert the state before and after it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 13 and 14: the main menu and the level select.</summary>
public class MenuTests : EngineTest
{
    /// <summary>
    /// Set again each time the LoadMenu builder runs. Both controllers get this same object as
    /// their loading dialog, so tests can watch its active flag.
    /// </summary>
    GameObject loading;

    void LoadMenu(int index)
    {
        // Registered before StartLevel, so the builder is in place when the scene at that
        // build-list index starts.
        EngineHost.RegisterScene(LevelScene.BuildList[index], () =>
        {
            loading = new GameObject("Loading");
            // Starts hidden, so when the play test later sees it active, the controller must have
            // shown it.
            loading.SetActive(false);
            GameControlerMenu menu = new GameObject("GameControlerMenu").AddComponent<GameControlerMenu>();
            menu.loadingDialog = loading;
            new GameObject("GooglePlayService").AddComponent<GooglePlayService>();
            // The tag lets the level-select test find this label with FindGameObjectWithTag and
            // check the coin count written into it.
            GameObject scores = new GameObject("ScoresLevel") { tag = "ScoresLevel" };
            scores.AddComponent<UILabel>();
            new GameObject("GameControlerLevel").AddComponent<GameControlerLevel>().loadingDialog = loading;
        });
        StartLevel(index);
    }

    [Fact]
    public void PlayShowsLoadingThenLoadsTheSeason()
    {
        LoadMenu(0);
        GameControlerMenu.instance.ButtonPlayMenu();
        // The slices bracket each step. The dialog is hidden at 0.26 s and visible by 0.32 s. The
        // active scene is still build index 0 at 1.28 s, and the season scene is active by 1.34 s.
        EngineHost.Run(0.26f);
        Assert.False(loading.activeSelf);
        EngineHost.Run(0.06f);
        Assert.True(loading.activeSelf);
        EngineHost.Run(0.96f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        EngineHost.Run(0.06f);
        Assert.Equal("Seasson", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoreAndLikeLinksComeFromPlayerPrefsOrTheBuiltInOne()
    {
        LoadMenu(0);
        // This first press runs with no saved link, so the first URL opened is the built-in store
        // link. The next two presses use the values saved just below.
        GameControlerMenu.instance.ButtonMarket();
        PlayerPrefs.SetString("LinkStore", "market://saved");
        PlayerPrefs.SetString("LinkFacebook", "https://like.example");
        GameControlerMenu.instance.ButtonMarket();
        GameControlerMenu.instance.ButtonLike();
        // The URLs are compared as an ordered array, so the order of the three presses is checked
        // as well.
        Assert.Equal(new[] { "market://details?id=com.example.game", "market://saved", "https://like.example" }, EngineHost.openedUrls);
    }

    [Fact]
    public void LeaderboardAsksForSignInWhichIsRefused()
    {
        // The sign-in refusal is checked only through printed text, so console output is
        // redirected into a StringWriter.
        var output = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(output);
        // The finally block puts the real console back even if loading or the button throws, so
        // later tests keep their output.
        try
        {
            LoadMenu(0);
            GameControlerMenu.instance.ButtonShowLeadboard();
        }
        finally { System.Console.SetOut(console); }
        Assert.False(Social.localUser.authenticated);
        // Split returns one more piece than there are matches, so Length - 1 counts the message.
        // Exactly two sign-in attempts are expected across loading the menu and pressing the
        // button.
        Assert.Equal(2, output.ToString().Split("Sign-in: no sign-in service here").Length - 1);
        Assert.DoesNotContain("Leaderboard UI", output.ToString());
    }

    [Fact]
    public void OtherGameDialogOpensTheLinkOfTheButtonPressed()
    {
        PlayerPrefs.SetString("LinkNewGame1", "market://saved1");
        // The dialog gets a sprite background and a shadow object. After one frame it is expected
        // to sit at zero scale, that is, hidden.
        DialogNewGame dialog = LevelScene.Make("DialogNewGame", Vector3.zero, typeof(UISprite)).AddComponent<DialogNewGame>();
        dialog.Shadown = new GameObject("Shadow");
        dialog.BG = dialog.GetComponent<UISprite>();
        ButtonNewGame two = new GameObject("Two").AddComponent<ButtonNewGame>();
        two.id = 2;
        EngineHost.Frame();
        Assert.Equal(Vector3.zero, dialog.transform.localScale);

        // After 0.6 s the dialog is at full scale and shows the background sprite chosen for game
        // 2.
        two.ButtonShowGame();
        EngineHost.Run(0.6f);
        Assert.Equal(Vector3.one, dialog.transform.localScale);
        Assert.Equal("BGForest", dialog.BG.spriteName);
        // Download closes the dialog within the same call: scale goes back to zero and the shadow
        // becomes inactive.
        dialog.ButtonDownload();
        Assert.Equal(Vector3.zero, dialog.transform.localScale);
        Assert.False(dialog.Shadown.activeSelf);
        // One button is reused with ids 1 and 3 to show that the id alone picks the link. Only id
        // 1 has a saved preference, so it opens the saved link, while ids 2 and 3 open built-in
        // links.
        two.id = 1; two.ButtonShowGame(); dialog.ButtonDownload();
        two.id = 3; two.ButtonShowGame(); dialog.ButtonDownload();
        Assert.Equal(new[] { "market://details?id=com.renvonor.petvenger", "market://saved1", "market://details?id=com.renvonor.forestsaga" }, EngineHost.openedUrls);
    }

    [Fact]
    public void MoreGameDialogShowsUnlessRated()
    {
        // Scale starts at zero, so a later scale of one proves the dialog opened itself.
        GameObject shown = new GameObject("Shown") { transform = { localScale = Vector3.zero } };
        shown.AddComponent<DialogMoreGame>();
        EngineHost.Frame();
        // Rated is set between the two frames, so the first dialog starts without it and the
        // second starts with it.
        PlayerPrefs.SetInt("Rated", 1);
        GameObject rated = new GameObject("Rated") { transform = { localScale = Vector3.zero } };
        rated.AddComponent<DialogMoreGame>();
        EngineHost.Frame();
        Assert.Equal(Vector3.one, shown.transform.localScale);
        Assert.Equal(Vector3.zero, rated.transform.localScale);
        // Closing with X is expected to deactivate the whole object, not just shrink it.
        shown.GetComponent<DialogMoreGame>().ClickButtonX();
        Assert.False(shown.activeSelf);
    }

    [Fact]
    public void ButtonsPulseAndGrowThenShrink()
    {
        // A default ButtonLeanTween pulses in a loop: scale 1.05 at 0.5 s and back to 1 at 1 s.
        GameObject pulse = new GameObject("Pulse");
        pulse.AddComponent<ButtonLeanTween>();
        GameObject press = new GameObject("Press");
        // With isLoop false this one stays still until ButtonScale. That call grows it to 1.1 in
        // 0.32 s and back to 1 by 0.64 s.
        press.AddComponent<ButtonLeanTween>().isLoop = false;
        EngineHost.Run(0.5f);
        Assert.Equal(1.05f, pulse.transform.localScale.x, 2);
        EngineHost.Run(0.5f);
        Assert.Equal(1f, pulse.transform.localScale.x, 2);

        press.GetComponent<ButtonLeanTween>().ButtonScale();
        EngineHost.Run(0.32f);
        Assert.Equal(1.1f, press.transform.localScale.x, 2);
        EngineHost.Run(0.32f);
        Assert.Equal(1f, press.transform.localScale.x, 2);
    }

    [Fact]
    public void SkipHidesTheStoryAndStaysHidden()
    {
        GameObject intro = new GameObject("Intro");
        Skip skip = new GameObject("Skip").AddComponent<Skip>();
        skip.intro = intro;
        EngineHost.Frame();
        skip.SkipButton();
        Assert.False(intro.activeSelf);
        // Skipping saves Story as 2. A second Skip created afterwards deactivates its own object
        // on its first frame, so the story stays hidden.
        Assert.Equal(2, PlayerPrefs.GetInt("Story"));

        GameObject again = new GameObject("Skip2");
        again.AddComponent<Skip>();
        EngineHost.Frame();
        Assert.False(again.activeSelf);
    }

    [Fact]
    public void LevelSelectShowsCoinsAndGoesBack()
    {
        // The balance is saved before the scene loads, so the label shows 42 once the level select
        // starts.
        PlayerPrefs.SetInt("SumGems", 42);
        LoadMenu(2);
        Assert.Equal("42", GameObject.FindGameObjectWithTag("ScoresLevel").GetComponent<UILabel>().text);
        Assert.True(GameControlerLevel.tutsLevel1);
        // Going back is expected to set the static update flag and reach the season scene within
        // 1.36 s.
        Singleton<GameControlerLevel>.Instance.ClickBackSeason();
        EngineHost.Run(1.36f);
        Assert.True(GameControlerLevel.update);
        Assert.Equal("Seasson", SceneManager.GetActiveScene().name);

        // From the season scene, the LoadingScreen next-level button reaches Level02 in one frame.
        new GameObject("Loader").AddComponent<LoadingScreen>().ButtonNextLevel();
        EngineHost.Frame();
        Assert.Equal("Level02", SceneManager.GetActiveScene().name);
    }
}
