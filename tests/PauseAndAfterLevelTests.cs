/*
 * Checks pause and resume, and the replay, next and menu buttons of the level controller, in the
 * scene at build index 5 and in later level scenes. Pause is judged by Time.timeScale and by
 * whether a touch still gives the player an upward jump velocity. The scene-changing buttons are
 * judged by the active scene, with short time slices on each side of their delays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 6 and 7: pause and resume; replay, next level and menu after a level.</summary>
public class PauseAndAfterLevelTests : EngineTest
{
    /// <summary>
    /// Zeroes the velocity first, so the returned vertical speed comes from this one touch alone. A
    /// positive value means the jump happened; zero means it was blocked.
    /// </summary>
    float JumpVelocity()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        body.velocity = Vector2.zero;
        EasyTouch.Touch(1);
        return body.velocity.y;
    }

    [Fact]
    public void PauseAndResume()
    {
        StartLevel(5);
        new GameObject("Jump").AddComponent<JumpUI>();
        GameObject resume = new GameObject("Resume");
        resume.AddComponent<ResumeDialog>();
        EngineHost.Frame();
        Assert.True(JumpVelocity() > 0);

        // Pausing through OnMouseDown sets timeScale to 0, and the same touch then gives no jump.
        Find("Pause").SendMessage("OnMouseDown");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, JumpVelocity());
        EngineHost.Run(1f);

        resume.SendMessage("OnMouseDown");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(resume.activeSelf);
        EngineHost.Run(0.12f);
        Assert.True(JumpVelocity() > 0);
    }

    [Fact]
    public void EscapePausesAndEscapeAgainResumes()
    {
        StartLevel(5);
        // Two press-and-release cycles, each with its own frames. The first must pause (timeScale
        // 0) and the second must resume (timeScale 1).
        for (int i = 0; i < 2; i++)
        {
            EngineHost.Press(KeyCode.Escape);
            EngineHost.Frame();
            EngineHost.Release(KeyCode.Escape);
            EngineHost.Frame();
            Assert.Equal(i == 0 ? 0f : 1f, Time.timeScale);
        }
    }

    [Fact]
    public void ReplayReloadsTheLevelAfterTheLoadingDialog()
    {
        StartLevel(5);
        GameControler controler = GameControler.Instance;
        controler.loadingDialog = new GameObject("Loading");
        controler.loadingDialog.SetActive(false);
        // Starting paused checks that replay still works while timeScale is 0.
        Time.timeScale = 0;
        controler.isPaused = true;
        controler.ButtonReplay();
        Assert.True(controler.loadingDialog.activeSelf);
        // The old controller must still exist at 1.48 s and be gone by 1.52 s. The null check uses
        // Unity's overloaded equality, which is true once the object is destroyed. Build index 5
        // is then loaded again with a new instance.
        EngineHost.Run(1.48f);
        Assert.True(controler != null);
        EngineHost.Run(0.04f);
        Assert.True(controler == null);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameControler.Instance);
    }

    [Fact]
    public void NextLoadsTheNextLevelAndSavesTheSeason()
    {
        StartLevel(5);
        GameControler.Instance.ButtonNextLevel();
        EngineHost.Frame();
        Assert.Equal("Level02", SceneManager.GetActiveScene().name);
        // Seasson is expected to hold 5 after leaving the scene at build index 5.
        Assert.Equal(5, PlayerPrefs.GetInt("Seasson"));
    }

    [Fact]
    public void MenuLoadsTheWorldsLevelSelectWithTheMenuMusic()
    {
        string[] select = { "LevelSelect", "LevelSelect 1", "LevelSelect 2" };
        int[] levels = { 10, 11, 21 };
        for (int i = 0; i < 3; i++)
        {
            // levels[i] + 4 gives build indices 14, 15 and 25, and each is expected to lead to its
            // own level-select scene.
            StartLevel(levels[i] + 4);
            GameControler.Instance.ButtonMenu();
            EngineHost.Run(1.52f);
            Assert.Equal(select[i], SceneManager.GetActiveScene().name);
            // Assert.Single checks that the scene change did not duplicate the audio manager. The
            // one found must be the static instance, playing the Menu clip.
            AudioManager music = Assert.Single(Object.FindObjectsOfType<AudioManager>());
            Assert.True(music != null && music == AudioManager.instance);
            Assert.Equal("Menu", music.bgMusic.clip.name);
            Assert.True(music.bgMusic.isPlaying);
        }
    }
}
