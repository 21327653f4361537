/*
 * Checks dialog pop-in and close, a fly-away tween that returns its object, a one-second label
 * flash, the countdown text, a progress bar that reveals an intro panel, objects kept across scene
 * loads, and the right-side collision flag on the hero's state. Each test builds its objects
 * through LevelScene or plain GameObjects. It drives time with EngineHost.Run or single
 * EngineHost.Frame calls, then asserts on transforms, active flags and static fields. The base
 * class puts script statics back to their first values before each test, so values set here do not
 * carry into the next test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 18: dialogs and small UI.</summary>
public class DialogTests : EngineTest
{
    [Fact]
    public void DialogPopsEvenWhilePausedAndClosesBackToZero()
    {
        StartLevel(5);
        EngineHost.Frame();
        DialogManager dialog = Singleton<DialogLevelFail>.Instance.GetComponent<DialogManager>();
        // With timeScale at 0, the 0.52 s run below must still bring the root to full scale, so
        // the pop-in is expected to ignore the time scale.
        Time.timeScale = 0;
        dialog.ShowDialog();
        EngineHost.Run(0.52f);
        // GameObject.Find only returns active objects, so the null result means MoveUI is hidden
        // while the dialog is up.
        Assert.Equal(Vector3.one, dialog.root.transform.localScale);
        Assert.True(dialog.shadown.activeSelf);
        Assert.Null(Find("MoveUI"));

        // Closing takes a single frame: the scale returns to zero, the dialog and its shadown
        // object are both inactive, and MoveUI is found again.
        dialog.ExitDialog();
        EngineHost.Frame();
        Assert.Equal(Vector3.zero, dialog.root.transform.localScale);
        Assert.False(dialog.gameObject.activeSelf || dialog.shadown.activeSelf);
        Assert.NotNull(Find("MoveUI"));
    }

    [Fact]
    public void FlyAwayTweenHidesAndReturns()
    {
        GameObject target = LevelScene.Make("Target", new Vector3(10, 5));
        DestroyTween fly = LevelScene.Make("Fly", new Vector3(1, 1)).AddComponent<DestroyTween>();
        // Two rounds show that the tween can be used again: each flight must end with the object
        // reset and its UITweener removed.
        for (int round = 0; round < 2; round++)
        {
            fly.gameObject.SetActive(true);
            fly.AddTweenValue(target);
            // At 0.76 s, x lies between 5 and 6, near the middle of the path from x = 1 to x = 10.
            // After the second 0.76 s the object is off, back at (1, 1), and has no UITweener.
            EngineHost.Run(0.76f);
            Assert.InRange(fly.transform.position.x, 5f, 6f);
            EngineHost.Run(0.76f);
            Assert.False(fly.gameObject.activeSelf);
            Assert.Equal(new Vector3(1, 1), fly.transform.position);
            Assert.Null(fly.GetComponent<UITweener>());
        }
    }

    [Fact]
    public void LabelFlashesForOneSecond()
    {
        GameObject label = LevelScene.Make("Label", Vector3.zero, typeof(TweenAlpha));
        ViDu viDu = new GameObject("ViDu").AddComponent<ViDu>();
        viDu.label = label;
        // The first frame must hide the label before any click.
        EngineHost.Frame();
        Assert.False(label.activeSelf);
        for (int i = 0; i < 2; i++)
        {
            // Alpha is forced to 0 each round, so the assert after Click shows that the click
            // itself sets it back to 1.
            label.GetComponent<TweenAlpha>().value = 0;
            viDu.Click();
            Assert.True(label.activeSelf);
            Assert.Equal(1f, label.GetComponent<TweenAlpha>().value);
            // 1.02 s is just past the one-second flash, after which the label is off again.
            EngineHost.Run(1.02f);
            Assert.False(label.activeSelf);
        }
    }

    [Fact]
    public void CountdownShowsThreeToZeroThenBlankInEveryLevel()
    {
        // Each of levels 5 and 6 gets a new timer, and 220 frames run the whole countdown out.
        for (int level = 5; level <= 6; level++)
        {
            StartLevel(level);
            UILabel label = LevelScene.Make("Timer", Vector3.zero, typeof(UILabel), typeof(CountDownTimer)).GetComponent<UILabel>();
            var shown = new System.Collections.Generic.List<string>();
            for (int frame = 0; frame < 220; frame++)
            {
                EngineHost.Frame();
                // Only changes of text are recorded, so the list holds each distinct value in the
                // order shown: 3, 2, 1, 0, then empty.
                if (shown.Count == 0 || shown.Last() != label.text) shown.Add(label.text);
            }
            Assert.Equal(new[] { "3", "2", "1", "0", "" }, shown);
        }
    }

    [Fact]
    public void ProgressBarFillsThenShowsTheIntro()
    {
        GameObject bar = LevelScene.Make("Bar", Vector3.zero, typeof(UISlider));
        HandleProgressBar handle = bar.AddComponent<HandleProgressBar>();
        handle.progressBar = bar;
        handle.introUI = new GameObject("IntroUI");
        handle.introUI.SetActive(false);
        // After 0.26 s the static slider is near 0.5 (checked to one decimal) and the intro is
        // still hidden. The second 0.26 s must finish the fill.
        EngineHost.Run(0.26f);
        Assert.Equal(0.5f, HandleProgressBar.slider.value, 1);
        Assert.False(handle.introUI.activeSelf);
        EngineHost.Run(0.26f);
        // When the fill is done, the static checkProcess flag is set, the intro panel shows and
        // the bar turns itself off.
        Assert.True(HandleProgressBar.checkProcess);
        Assert.True(handle.introUI.activeSelf);
        Assert.False(bar.activeSelf);
    }

    [Fact]
    public void PersistentObjectsKeepOneCopyAcrossSceneLoads()
    {
        // Every load of Menu creates one Keep object and one PlayingMusic object.
        EngineHost.RegisterScene("Menu", () =>
        {
            new GameObject("Keep").AddComponent<DestroyGo>();
            new GameObject("PlayingMusic").AddComponent<PlayingMusic>();
        });
        EngineHost.LoadScene(0);
        PlayingMusic first = PlayingMusic.Instance;
        // Loading Menu, then level 5, then Menu again creates new copies each time. The Single
        // asserts require the extras to be removed and the first PlayingMusic to stay the
        // Instance.
        SceneManagerLoad(0);
        SceneManagerLoad(5);
        SceneManagerLoad(0);
        Assert.Single(Object.FindObjectsOfType<DestroyGo>());
        Assert.Single(Object.FindObjectsOfType<PlayingMusic>());
        Assert.Same(first, PlayingMusic.Instance);
    }

    /// <summary>
    /// Two frames follow the load, so the new scene's objects have started and any duplicate
    /// removal has run before anything is counted.
    /// </summary>
    static void SceneManagerLoad(int index)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
        EngineHost.Frame();
        EngineHost.Frame();
    }

    [Fact]
    public void RightCollisionMarksTheHeroState()
    {
        PlayerControllerStates states = new GameObject("Player").AddComponent<PlayerControllerStates>();
        GameObject right = LevelScene.Make("CollisionR", Vector3.zero, typeof(BoxCollider2D), typeof(CheckCollisi));
        GameObject left = LevelScene.Make("CollisionL", Vector3.zero, typeof(BoxCollider2D), typeof(CheckCollisi));
        var wall = new Collision2D(LevelScene.Make("Wall", Vector3.zero, typeof(BoxCollider2D)).GetComponent<Collider2D>());
        // A contact on CollisionL must leave isCollisionRight unchanged. Only CollisionR sets it
        // on enter and clears it on exit.
        left.SendMessage("OnCollisionEnter2D", wall);
        Assert.False(states.isCollisionRight);
        right.SendMessage("OnCollisionEnter2D", wall);
        Assert.True(states.isCollisionRight);
        right.SendMessage("OnCollisionExit2D", wall);
        Assert.False(states.isCollisionRight);
    }
}
