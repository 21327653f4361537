/*
 * Tests for the boss fights, each run on level 14 with the Player looked up there. Shared setup
 * creates four things: the ending object TheEnd and the Princess, both switched off, an IntroEnd
 * DialogManager with its shadow and root objects, and a BossBar that carries a UISlider and a
 * ProgressBarBoss. Each test builds a boss body with Boss, adds the controller it covers and wires
 * the ending objects into it. It then advances engine time with EngineHost.Frame, Run or RunUntil.
 * Afterwards it checks active flags, Animator bools, Rigidbody2D velocities, PlayerPrefs and the
 * static ProgressBarBoss.valueProcess.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 9: bosses, their bar, their endings, the flying boss and the princess.</summary>
public class BossTests : EngineTest
{
    /// <summary>
    /// Set up afresh for each test, since xUnit builds a new instance of the class before every
    /// Fact.
    /// </summary>
    GameObject player, theEnd, princess;
    DialogManager introEnd;

    public BossTests()
    {
        StartLevel(14);
        player = Find("Player");
        theEnd = new GameObject("TheEnd");
        // Starts switched off so the tests can see the boss ending turn it on.
        theEnd.SetActive(false);
        princess = new GameObject("Princess");
        princess.SetActive(false);
        introEnd = new GameObject("IntroEnd").AddComponent<DialogManager>();
        introEnd.shadown = new GameObject("IntroShadow");
        introEnd.root = new GameObject("IntroRoot");
        // The bar that the boss tests read through Get<UISlider>("BossBar") and
        // ProgressBarBoss.valueProcess.
        LevelScene.Make("BossBar", Vector3.zero, typeof(UISlider), typeof(ProgressBarBoss));
    }

    GameObject Boss(float x, float y)
    {
        return LevelScene.Make("Boss", new Vector3(x, y), typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D));
    }

    /// <summary>
    /// Places a boss controller on a body at (6,0) with the shared ending objects and an empty
    /// listObjDisable. One frame runs before it returns, so every hit lands on a boss that has
    /// already been through a frame.
    /// </summary>
    BossControler Witch(BossControler.BossType type)
    {
        BossControler boss = Boss(6, 0).AddComponent<BossControler>();
        boss.bossType = type;
        boss.theend = theEnd; boss.introEnd = introEnd.gameObject; boss.princess = princess;
        boss.listObjDisable = new List<GameObject>();
        EngineHost.Frame();
        return boss;
    }

    [Fact]
    public void BossBarFallsPerHitAndTheWitchEndingRunsOnItsTimers()
    {
        BossControler boss = Witch(BossControler.BossType.Boss1);
        Hit(boss, "Bullet");
        EngineHost.Frame();
        // One bullet is expected to take the bar from 1 to 0.98, to 4 decimals, so a hit is worth
        // 0.02.
        Assert.Equal(0.98f, Get<UISlider>("BossBar").value, 4);
        // Leaving exactly one hit's worth on the static bar makes the next hit the killing one.
        ProgressBarBoss.valueProcess = 0.02f;
        Hit(boss, "Bullet");
        Assert.True(boss.isDead);
        Assert.Equal(11, PlayerPrefs.GetInt("LevelLast"));
        Assert.True(boss.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(boss.GetComponent<Collider2D>().enabled);
        // The ending is checked on cumulative time. By 2.02 s TheEnd is on and MoveUI gone. By
        // 7.02 s the boss and player are off but the intro is not yet on. By 10.02 s the intro is
        // on.
        EngineHost.Run(2.02f);
        Assert.True(theEnd.activeSelf);
        Assert.Null(Find("MoveUI"));
        EngineHost.Run(5f);
        Assert.False(boss.gameObject.activeSelf || player.activeSelf);
        Assert.False(introEnd.gameObject.activeSelf);
        EngineHost.Run(3f);
        Assert.True(introEnd.gameObject.activeSelf);
    }

    [Fact]
    public void SecondWitchEndsWithWinMusicAndThePrincess()
    {
        // Gives the AIBoss a body of its own with its own controller, so the second witch's ending
        // has snakes to switch off.
        AIBoss ai = Boss(20, 20).AddComponent<AIBoss>();
        ai.players = player;
        ai.snakes = new GameObject("Snakes");
        ai.gameObject.AddComponent<BossControler>().listObjDisable = new List<GameObject>();
        BossControler boss = Witch(BossControler.BossType.Boss2);
        ProgressBarBoss.valueProcess = 0.02f;
        Hit(boss, "Bullet");
        EngineHost.Run(2.02f);
        Assert.False(boss.gameObject.activeSelf || ai.snakes.activeSelf);
        EngineHost.Run(5f);
        Assert.Equal("WinMusic", AudioManager.instance.bgMusic.clip.name);
        Assert.True(princess.activeSelf);
        // By 7.02 s the player is expected to be placed at (3.6, -3) and the camera to stop
        // following.
        Assert.Equal(new Vector3(3.6f, -3f), player.transform.position);
        Assert.False(CameraFollow.instance.bolPos);
        EngineHost.Run(8.02f);
        Assert.True(introEnd.gameObject.activeSelf);
    }

    [Fact]
    public void ChasingBossAttacksUpCloseAndEndsWhenItsBarIsGone()
    {
        GameObject body = Boss(10, 0);
        body.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "Nghi_0" };
        BossControler2 boss = body.AddComponent<BossControler2>();
        // A mask of 1 << 8 = 256 selects layer 8 alone.
        boss.collisionMask = 1 << 8;
        boss.distanceX = 15; boss.distanceY = 3;
        boss.start = body.transform;
        boss.theend = theEnd; boss.introEnd = introEnd.gameObject;
        EngineHost.Run(0.1f);
        Assert.True(body.GetComponent<Animator>().GetBool("Walk"));
        Assert.Equal(-2f, body.GetComponent<Rigidbody2D>().velocity.x);
        // Moving the boss from x 10 to x 2 is expected to switch it from walking at -2 to
        // attacking, with distanceX cleared to 0.
        body.transform.position = new Vector3(2, 0);
        EngineHost.Run(0.1f);
        Assert.True(body.GetComponent<Animator>().GetBool("Attack"));
        Assert.Equal(0, boss.distanceX);

        Hit(boss, "Attack");
        // An Attack hit is expected to take 0.03 from the full bar, 1 - 0.03 = 0.97, so setting
        // 0.03 makes the next hit fatal.
        Assert.Equal(0.97f, ProgressBarBoss.valueProcess, 4);
        ProgressBarBoss.valueProcess = 0.03f;
        Hit(boss, "Attack");
        Assert.True(body.GetComponent<Animator>().GetBool("Dead"));
        EngineHost.Run(3.02f);
        Assert.True(theEnd.activeSelf);
        Assert.False(body.activeSelf);
        // RunUntil is expected to see the intro come on within 7.1 s of further time.
        Assert.True(EngineHost.RunUntil(() => introEnd.gameObject.activeSelf, 7.1f));
        Assert.False(player.activeSelf);
        Assert.Equal(19f, CameraFollow.instance.transform.position.x);
    }

    [Fact]
    public void FlyingBossFliesAtTheHeroAndFiresOnlyWhenTheHeroIsBelow()
    {
        GameObject bullet = EngineHost.Prefab("WitchBullet");
        bullet.AddComponent<Rigidbody2D>();
        GameObject body = Boss(4, 4);
        body.AddComponent<BossControler>().listObjDisable = new List<GameObject>();
        AIBoss ai = body.AddComponent<AIBoss>();
        ai.players = player; ai.posShoot = body; ai.rateShoot = 1;
        ai.bullet = bullet.GetComponent<Rigidbody2D>();
        ai.snake = EngineHost.Prefab("Snake");
        ai.snakes = new GameObject("Snakes");
        EngineHost.Run(1.02f);
        Rigidbody2D shot = Object.FindObjectsOfType<Rigidbody2D>().Single(r => r.name == "WitchBullet(Clone)");
        // A shot of about (-10.6, -10.6) heads diagonally down-left at roughly 10.6 × √2 ≈ 15
        // units per second.
        Assert.Equal(-10.6f, shot.velocity.x, 1);
        Assert.Equal(-10.6f, shot.velocity.y, 1);
        Assert.Equal(1f, ai.snakes.transform.GetChild(0).localScale.x);
        // With the boss below the hero, no new shot should appear over 2 s, so the single bullet
        // from before is still the only one.
        body.transform.position = new Vector3(4, -4);
        EngineHost.Run(2f);
        Assert.Single(Object.FindObjectsOfType<Rigidbody2D>().Where(r => r.name == "WitchBullet(Clone)"));
        EngineHost.Run(2.1f);
        Assert.True(body.GetComponent<Animator>().GetBool("Fly"));
        Assert.Equal(2f, ai.speed);
        Assert.True(body.GetComponent<Rigidbody2D>().velocity.x < 0);
    }

    [Fact]
    public void PrincessWalksUntilHerSpot()
    {
        // At speed 1 the walker is expected to move left at -1, then stop and play Idle once moved
        // to x 4.4.
        GameObject body = LevelScene.Make("Walker", new Vector3(5, 0), typeof(Rigidbody2D), typeof(Animator));
        Princess walker = body.AddComponent<Princess>();
        walker.speed = 1;
        EngineHost.Frame();
        Assert.Equal(-1f, body.GetComponent<Rigidbody2D>().velocity.x);
        body.transform.position = new Vector3(4.4f, 0);
        EngineHost.Run(0.1f);
        Assert.Equal(0f, body.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(body.GetComponent<Animator>().GetBool("Idle"));
    }
}
