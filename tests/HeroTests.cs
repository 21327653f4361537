/*
 * Drives the level 5 hero through keyboard keys, on-screen button messages and a separate runner
 * setup. It then checks position, velocity, facing, animator flags, fired rockets and dialogs. Key
 * holds a key for exactly one frame, and Rockets collects every live Rocket(Clone) body. Effects
 * that actions spawn are found as children of the Items object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 2: control the hero, by keyboard, on-screen controls and the runner variant.</summary>
public class HeroTests : EngineTest
{
    GameObject player;
    PlayerControl control;

    public HeroTests()
    {
        StartLevel(5);
        player = Find("Player");
        control = player.GetComponent<PlayerControl>();
    }

    /// <summary>
    /// The release comes after the frame, so the scripts see the key down for that one frame only.
    /// </summary>
    void Key(KeyCode key) { EngineHost.Press(key); EngineHost.Frame(); EngineHost.Release(key); }

    Rigidbody2D[] Rockets() { return Object.FindObjectsOfType<Rigidbody2D>().Where(r => r.name == "Rocket(Clone)").ToArray(); }

    [Fact]
    public void ControlTheHeroByKeyboard()
    {
        // Holding right for 0.5 s must end near x = 3.5, checked to one decimal.
        EngineHost.Press(KeyCode.RightArrow);
        EngineHost.Run(0.5f);
        EngineHost.Release(KeyCode.RightArrow);
        Assert.Equal(3.5f, player.transform.position.x, 1);
        Key(KeyCode.LeftArrow);
        Assert.False(control.facingRight);
        Assert.Equal(-1f, player.transform.localScale.x);
        Key(KeyCode.RightArrow);

        // A jump from the ground sets vertical speed to 10 and spawns no effect, so Items does not
        // exist yet.
        Key(KeyCode.Space);
        Assert.Equal(10f, player.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Null(Find("Items"));

        // Facing right, E fires exactly one rocket at (20, 5) and sets Attack.
        Key(KeyCode.E);
        Rigidbody2D rocket = Rockets().Single();
        Assert.Equal(new Vector2(20, 5), (Vector2)rocket.velocity);
        Assert.True(player.GetComponent<Animator>().GetBool("Attack"));
    }

    [Fact]
    public void JumpsOnceMoreInTheAirOnly()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // After a ground jump the hero is moved up to y = 3. Falling at -4, a second press resets
        // the speed to 10 and puts DoubleEffect under Items. A third press leaves the fall at -4.
        Key(KeyCode.Space);
        player.transform.position = new Vector3(0, 3);
        EngineHost.Frame();
        body.velocity = new Vector2(0, -4);
        Key(KeyCode.Space);
        Assert.Equal(10f, body.velocity.y, 3);
        Assert.Equal("DoubleEffect(Clone)", Find("Items").transform.GetChild(0).name);
        body.velocity = new Vector2(0, -4);
        Key(KeyCode.Space);
        Assert.Equal(-4f, body.velocity.y);
    }

    [Fact]
    public void ShotsKeepTheirRateAndFaceTheHerosWay()
    {
        // Two OnClick messages and an E press in a burst produce a single rocket, so all three
        // inputs share one fire rate.
        ShotUI shot = new GameObject("Shot").AddComponent<ShotUI>();
        EngineHost.Frame();
        shot.SendMessage("OnClick");
        shot.SendMessage("OnClick");
        Key(KeyCode.E);
        Assert.Single(Rockets());
        // After 0.2 s a shot fired facing left moves at (-20, 5) and is turned 180 degrees.
        EngineHost.Run(0.2f);
        Key(KeyCode.LeftArrow);
        Key(KeyCode.E);
        Rigidbody2D left = Rockets().Last();
        Assert.Equal(new Vector2(-20, 5), (Vector2)left.velocity);
        Assert.Equal(180f, left.transform.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void GunFiresTheWayTheHeroFaces()
    {
        // Guns fires the hero's own rocket prefab on Space, moving at +20 or -20 according to
        // facing.
        Guns gun = LevelScene.Make("Gun", Vector3.zero).AddComponent<Guns>();
        gun.rocket = control.rocket;
        EngineHost.Frame();
        Key(KeyCode.Space);
        Assert.Equal(20f, Rockets().Single().velocity.x);
        Key(KeyCode.LeftArrow);
        Key(KeyCode.Space);
        Assert.Equal(-20f, Rockets().Last().velocity.x);
    }

    [Fact]
    public void OnScreenButtonsMoveAndAnimateTheHero()
    {
        // The buttons act through PlayerControllerStates and AnimationPlayer, so both are added
        // before the first frame.
        player.AddComponent<PlayerControllerStates>();
        player.AddComponent<AnimationPlayer>();
        OnClickButton right = new GameObject("Right").AddComponent<OnClickButton>();
        right.nameButton = "Right";
        EngineHost.Frame();
        // MoveUI and the Right button pressed together for one second move the hero about 7 units
        // and set Run.
        Find("MoveUI").SendMessage("OnPress", true);
        right.SendMessage("OnPress", true);
        EngineHost.Run(1f);
        Assert.Equal(7f, player.transform.position.x, 1);
        Assert.True(player.GetComponent<Animator>().GetBool("Run"));
        // After release, a jump state sets Jump on the next frame. Half a second later the hero
        // has not moved and both flags are clear.
        Find("MoveUI").SendMessage("OnPress", false);
        right.SendMessage("OnPress", false);
        PlayerControllerStates.Instance.isJump = true;
        EngineHost.Frame();
        Assert.True(player.GetComponent<Animator>().GetBool("Jump"));
        EngineHost.Run(0.5f);
        Assert.Equal(7f, player.transform.position.x, 1);
        Assert.False(player.GetComponent<Animator>().GetBool("Run") || player.GetComponent<Animator>().GetBool("Jump"));
    }

    [Fact]
    public void RunnerRunsJumpsAndWinsOrLoses()
    {
        // The level hero is switched off, and a runner named and tagged Player takes its place
        // with a ground check 0.6 below it.
        player.SetActive(false);
        GameObject runner = LevelScene.Make("Player", Vector3.zero, typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D));
        runner.tag = "Player";
        Players players = runner.AddComponent<Players>();
        players.movementSpeed = 5;
        players.groundCheck = LevelScene.Make("RunnerGround", new Vector3(0, -0.6f)).transform;
        players.groundCheck.parent = runner.transform;
        new GameObject("Through").AddComponent<PlatformThrough>();
        GameObject tap = new GameObject("Tap");
        tap.AddComponent<TouchScreen>();
        // At movementSpeed 5 the runner covers 5 units in a second. On the ground, layers 8 and 9
        // still collide, and a tap gives a jump speed of 6.
        EngineHost.Run(1f);
        Assert.Equal(5f, runner.transform.position.x, 1);
        Assert.False(Physics2D.GetIgnoreLayerCollision(8, 9));
        tap.SendMessage("OnMouseDown");
        Assert.Equal(6f, runner.GetComponent<Rigidbody2D>().velocity.y, 3);

        // In the air at y = 3, layers 8 and 9 must ignore each other and Jumping is set.
        runner.transform.position = new Vector3(5, 3);
        EngineHost.Frame();
        Assert.True(Physics2D.GetIgnoreLayerCollision(8, 9));
        Assert.True(runner.GetComponent<Animator>().GetBool("Jumping"));
        // Water spawns WaterEffect and opens the fail dialog. After that dialog is closed, falling
        // to y = -6 opens it again.
        Hit(runner.transform, "Water");
        Assert.Equal("WaterEffect(Clone)", Find("Items").transform.GetChild(0).name);
        Assert.NotNull(Find("DialogLevelFail"));
        Singleton<DialogLevelFail>.Instance.GetComponent<DialogManager>().ExitDialog();
        runner.transform.position = new Vector3(5, -6);
        EngineHost.Frame();
        Assert.NotNull(Find("DialogLevelFail"));

        // Back at the origin, a Flag trigger opens DialogVictory on the next frame.
        runner.transform.position = Vector3.zero;
        Hit(runner.transform, "Flag");
        EngineHost.Frame();
        Assert.NotNull(Find("DialogVictory"));
    }
}
