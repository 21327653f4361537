/*
 * Exercises the platform components in the scene at build index 5, with the player looked up once
 * per test. Platforms are built with LevelScene.Make or as bare game objects. Contacts are sent as
 * messages carrying a Collision2D built from the player's collider, and motion is checked through
 * positions and velocities after timed runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 10: platforms.</summary>
public class PlatformTests : EngineTest
{
    GameObject player;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts its own level scene and
    /// finds its own player.
    /// </summary>
    public PlatformTests()
    {
        StartLevel(5);
        player = Find("Player");
    }

    /// <summary>
    /// Wraps another object's collider as a collision, so contact messages can be sent without a
    /// physics contact.
    /// </summary>
    Collision2D Contact(GameObject other) { return new Collision2D(other.GetComponent<Collider2D>()); }

    [Fact]
    public void FallingPlatformFallsThenTweensBack()
    {
        GameObject platform = LevelScene.Make("Falling", new Vector3(3, 2), typeof(BoxCollider2D));
        platform.AddComponent<FallingPlatform>().downTime = 1;
        EngineHost.Frame();
        // Timeline with downTime 1: below y 1 after 1 s, lower still at 2.1 s, holding at the
        // bottom at 3.6 s, and tweened back to its starting y of 2 by 5.1 s.
        platform.SendMessage("OnCollisionEnter2D", Contact(player));
        EngineHost.Run(1f);
        float y = platform.transform.position.y;
        Assert.True(y < 1);
        EngineHost.Run(1.1f);
        Assert.True(platform.transform.position.y < y);
        float bottom = platform.transform.position.y;
        EngineHost.Run(1.5f);
        Assert.Equal(bottom, platform.transform.position.y);
        EngineHost.Run(1.5f);
        Assert.Equal(2f, platform.transform.position.y, 3);
    }

    [Fact]
    public void BackAndForthPlatformsTurnAtTheirBounds()
    {
        GameObject body = LevelScene.Make("Body", new Vector3(0, 0), typeof(Rigidbody2D));
        BackAndForthPlatform platform = body.AddComponent<BackAndForthPlatform>();
        // The Rigidbody2D platform starts with negative speed and the plain one with positive
        // speed, so each heads toward a different bound.
        platform.leftBound = -2; platform.rightBound = 2; platform.speed = -3;
        GameObject plain = LevelScene.Make("Plain", new Vector3(0, 0));
        BackAndForthPlatform2D platform2D = plain.AddComponent<BackAndForthPlatform2D>();
        platform2D.leftBound = -2; platform2D.rightBound = 2; platform2D.speed = 3;
        EngineHost.Frame();
        Assert.Equal(-3f, body.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(3f, platform2D.velocity.x);

        // Each platform is placed 0.5 past a bound. Within one frame each is expected to clamp
        // back to that bound and flip the sign of its velocity.
        body.transform.position = new Vector3(-2.5f, 0);
        plain.transform.position = new Vector3(2.5f, 0);
        EngineHost.Frame();
        Assert.Equal(3f, body.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-2f, body.transform.position.x);
        Assert.Equal(0f, player.transform.position.x);
        Assert.Equal(-3f, platform2D.velocity.x);
        Assert.Equal(2f, plain.transform.position.x);
        // From x 2 at speed -3, 0.5 s moves the plain platform to 2 - 1.5 = 0.5.
        EngineHost.Run(0.5f);
        Assert.Equal(0.5f, plain.transform.position.x, 2);
        // ParentOnStand is expected to return the plain platform's own transform for the player.
        Assert.Same(plain.transform, platform2D.ParentOnStand(player.GetComponent<PlayerControl>()));
    }

    [Fact]
    public void OneWayPlatformLetsTheHeroThroughFromBelow()
    {
        // Player1 starts above the platform. Once the player is also moved above it, the collider
        // turns on between 0.1 s and 0.24 s. Moving Player1 below turns it off again, so one hero
        // below is enough.
        GameObject second = LevelScene.Make("Player1", new Vector3(0, 2));
        GameObject platform = LevelScene.Make("OneWay", new Vector3(0, 1), typeof(BoxCollider2D), typeof(OneWayPlatform));
        EngineHost.Frame();
        Assert.False(platform.GetComponent<Collider2D>().enabled);
        player.transform.position = new Vector3(0, 2);
        EngineHost.Run(0.1f);
        Assert.False(platform.GetComponent<Collider2D>().enabled);
        EngineHost.Run(0.14f);
        Assert.True(platform.GetComponent<Collider2D>().enabled);

        second.transform.position = Vector3.zero;
        EngineHost.Run(0.3f);
        Assert.False(platform.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void MovingPlatformRisesUntilHitCheck()
    {
        MovingPlatform platform = new GameObject("Lift").AddComponent<MovingPlatform>();
        // direct 1 at speed 2 gives y 2 after 1 s. After the HitCheck hit, y is expected to stay
        // at 2.
        platform.direct = 1; platform.speed = 2;
        EngineHost.Run(1f);
        Assert.Equal(2f, platform.transform.position.y, 2);
        Hit(platform, "HitCheck");
        EngineHost.Run(1f);
        Assert.Equal(2f, platform.transform.position.y, 2);
    }

    [Fact]
    public void KeySpawnsARowOfFallingPlatforms()
    {
        GameObject prefab = EngineHost.Prefab("FallingPlat");
        prefab.AddComponent<FallingPlatform>();
        GameObject key = LevelScene.Make("Key", new Vector3(1, 3), typeof(BoxCollider2D), typeof(Animator));
        OpenKey open = key.AddComponent<OpenKey>();
        // With 3 platforms, the expected x values are the key's x of 1 plus 10, 20 and 30, all at
        // y 1, 1.52 s after the touch.
        open.platforms = 3;
        open.fallingPlat = prefab;
        EngineHost.Frame();
        LevelScene.Touch(player, key);
        // Touching the key disables its collider and sets the Active animator flag at once.
        Assert.False(key.GetComponent<BoxCollider2D>().enabled);
        Assert.True(key.GetComponent<Animator>().GetBool("Active"));
        EngineHost.Run(1.52f);
        var xs = Object.FindObjectsOfType<FallingPlatform>().Select(p => p.transform.position).ToList();
        Assert.Equal(new[] { 11f, 21f, 31f }, xs.Select(p => p.x));
        Assert.All(xs, p => Assert.Equal(1f, p.y));
    }
}
