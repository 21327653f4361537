/*
 * Exercises enemy scripts in level 5: a raycasting monster that spots the hero, charges, turns and
 * dies; death that keeps or removes the body by type; a point-walking enemy; a snake that can be
 * stomped; walkers that turn at HitCheck; an obstacle trap; a rolling stone; enemy and hero
 * bullets; and animators switched by distance. Body builds each enemy with a collider, rigidbody,
 * animator and sprite renderer, plus the script under test. Contacts arrive through SendMessage or
 * Hit, and time moves through EngineHost. Hero damage is read from a shared static health value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 8: enemies see the hero, move, turn, hurt on contact and die from hits.</summary>
public class EnemyTests : EngineTest
{
    GameObject player;

    /// <summary>
    /// Every test here starts in level 5 and keeps the hero found by the name Player.
    /// </summary>
    public EnemyTests()
    {
        StartLevel(5);
        player = Find("Player");
    }

    /// <summary>
    /// Places the body at (x, 0) with the four components the enemy scripts read, then adds the
    /// extra scripts in the order given.
    /// </summary>
    static GameObject Body(string name, float x, params System.Type[] scripts)
    {
        GameObject go = LevelScene.Make(name, new Vector3(x, 0), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer));
        foreach (System.Type script in scripts) go.AddComponent(script);
        return go;
    }

    /// <summary>
    /// Static hero health that contact damage lowers. From a full bar of 1, the asserted 0.9, 0.95
    /// and 0.7 mean bites of 0.1, 0.05 and 0.3.
    /// </summary>
    float Health { get { return HandleProgressBarPlayer.valueProcess; } }

    [Fact]
    public void MonsterSeesTheHeroChargesTurnsHurtsAndDies()
    {
        Raycast monster = Body("Monster", 5).AddComponent<Raycast>();
        // The mask 1 << 8 selects layer 8 only. Direction -1 with distanceX 10 casts from x = 5
        // back to x = -5.
        monster.collisionMask = 1 << 8;
        monster.distanceX = 10; monster.directionRaycast = -1; monster.distanceY = 2;
        monster.currentTypeMonster = Raycast.TypeMonster.Monster2;
        EngineHost.Run(0.1f);
        Assert.True(monster.GetComponent<Animator>().GetBool("Attack"));
        // Spotting the hero must set Attack and give a charge speed of 7 toward it.
        Assert.Equal(-7f, monster.GetComponent<Rigidbody2D>().velocity.x);

        // A Monster2 bite costs 0.1 health. A HitCheck trigger then flips the direction to 1 and
        // mirrors the sprite to scale x -1.
        monster.SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.Equal(0.9f, Health, 3);
        Hit(monster, "HitCheck");
        Assert.Equal(1, monster.directionRaycast);
        Assert.Equal(-1f, monster.transform.localScale.x);
        // With detectOnHead set and the hero just above at (4.8, 1), the monster must turn back to
        // -1 and move left again.
        monster.detectOnHead = true;
        player.transform.position = new Vector3(4.8f, 1);
        EngineHost.Run(0.1f);
        Assert.Equal(-1, monster.directionRaycast);
        Assert.True(monster.GetComponent<Rigidbody2D>().velocity.x < 0);

        // The first bullet is not fatal and the second is. On death the collider goes off, two
        // children appear under Items, and the object is destroyed within about 1.5 s.
        Hit(monster, "Bullet");
        Assert.False(monster.isDead);
        Hit(monster, "Bullet");
        Assert.True(monster.isDead);
        Assert.False(monster.GetComponent<Collider2D>().enabled);
        Assert.Equal(2, Find("Items").transform.childCount);
        EngineHost.Run(1.52f);
        // Unity's overloaded == is true for a destroyed object, which is how removal is checked
        // here and below.
        Assert.True(monster == null);
    }

    [Fact]
    public void OnlyTheFirstMonsterTypeStaysWhereItDies()
    {
        // Both bodies stand at x = 40, away from the hero, and each takes three Attack triggers.
        Raycast monster = Body("Monster", 40).AddComponent<Raycast>();
        Enemy still = Body("Enemy2", 40, typeof(Enemy)).GetComponent<Enemy>();
        still.typeMonster = 2;
        EngineHost.Frame();
        for (int i = 0; i < 3; i++) { Hit(monster, "Attack"); Hit(still, "Attack"); }
        // The dead Raycast monster stays as a trigger, and a later Player trigger on it costs no
        // health. Three hits leave the typeMonster 2 Enemy at HP -1.
        Assert.True(monster.isDead && monster.GetComponent<Collider2D>().isTrigger);
        Hit(monster, "Player");
        Assert.Equal(1f, Health);
        Assert.Equal(-1f, still.HP);
        // After 2.1 s the monster's sprite alpha has faded to 0, yet neither object has been
        // destroyed.
        EngineHost.Run(2.1f);
        Assert.Equal(0f, monster.GetComponent<SpriteRenderer>().color.a, 2);
        Assert.True(monster != null && still != null);
    }

    [Fact]
    public void EnemyWalksItsPointsAndDiesAfterTwoHits()
    {
        GameObject enemy = Body("Enemy", 0, typeof(MoveToPoints), typeof(Enemy));
        MoveToPoints walk = enemy.GetComponent<MoveToPoints>();
        // Points A at x = 2 and B at x = 0. One second reaches A, and half a second more brings
        // the enemy back to x = 1, which is 2 units per second each way.
        walk.points = new[] { LevelScene.Make("A", new Vector3(2, 0)).transform, LevelScene.Make("B", new Vector3(0, 0)).transform };
        enemy.GetComponent<Enemy>().typeMonster = 1;
        enemy.GetComponent<Enemy>().howFar = 10;
        EngineHost.Run(1f);
        Assert.Equal(2f, enemy.transform.position.x, 2);
        EngineHost.Run(0.5f);
        Assert.Equal(1f, enemy.transform.position.x, 2);
        // A Player trigger costs 0.05 health. A Bullet and then an Attack kill the enemy: its
        // walker is disabled, Dead is set, and it is destroyed within about 2 s.
        Hit(enemy.transform, "Player");
        Assert.Equal(0.95f, Health, 3);
        Hit(enemy.transform, "Bullet");
        Hit(enemy.transform, "Attack");
        Assert.False(walk.enabled);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Dead"));
        EngineHost.Run(2.02f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void SnakeStompedFromAboveBouncesTheHeroButBitesFromTheSide()
    {
        SnakeScripts snake = Body("Snake", 0, typeof(SnakeScripts)).GetComponent<SnakeScripts>();
        snake.bouncePlayer = 12;
        EngineHost.Frame();
        // From the side at (0.5, 0) the snake bites for 0.05 and keeps its collider on.
        player.transform.position = new Vector3(0.5f, 0);
        snake.SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.Equal(0.95f, Health, 3);
        Assert.True(snake.GetComponent<Collider2D>().enabled);

        // From above at (0, 1) the hero gets exactly bouncePlayer speed upward and loses no
        // health. The snake's collider goes off, and the snake is destroyed within about 2 s.
        player.transform.position = new Vector3(0, 1);
        snake.SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.Equal(new Vector2(0, 12), (Vector2)player.GetComponent<Rigidbody2D>().velocity);
        Assert.False(snake.GetComponent<Collider2D>().enabled);
        Assert.Equal(0.95f, Health, 3);
        EngineHost.Run(2.02f);
        Assert.True(snake == null);

        // A second snake at x = 20, out of the hero's reach, shows that a bullet also turns the
        // collider off.
        SnakeScripts shot = Body("Snake2", 20, typeof(SnakeScripts)).GetComponent<SnakeScripts>();
        EngineHost.Frame();
        Hit(shot, "Bullet");
        Assert.False(shot.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void MonstersWalkByTheirScaleAndTurnAtHitCheck()
    {
        // With the default scale x of 1, the Monster walks left at 2; a HitCheck contact must turn
        // it to +2 by the next frame.
        Monster monster = Body("Walker", 30, typeof(Monster)).GetComponent<Monster>();
        EngineHost.Frame();
        Assert.Equal(-2f, monster.GetComponent<Rigidbody2D>().velocity.x);
        monster.SendMessage("OnCollisionEnter2D", new Collision2D(Tagged("HitCheck").GetComponent<Collider2D>()));
        EngineHost.Frame();
        Assert.Equal(2f, monster.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void StandingInFrontOfAnObstacleOrUnderAMonsterLosesTheLevel()
    {
        // The two front checks sit at (29, -1) and (31, 1), on either side of (30, 0). The fail
        // dialog must appear only after the hero stands there.
        GameObject trap = LevelScene.Make("Trap", new Vector3(30, 0));
        LevelScene.Make("frontCheck1", new Vector3(29, -1)).transform.parent = trap.transform;
        LevelScene.Make("frontCheck2", new Vector3(31, 1)).transform.parent = trap.transform;
        trap.AddComponent<ObstaclesControl>();
        EngineHost.Frame();
        Assert.Null(Find("DialogLevelFail"));
        player.transform.position = new Vector3(30, 0);
        EngineHost.Frame();
        Assert.NotNull(Find("DialogLevelFail"));
    }

    [Fact]
    public void RollingStoneRollsNearHurtsAndGoesOnceThePlayerPasses()
    {
        // From x = 10 the stone must be rolling toward the hero at 8 units per second within 0.1
        // s.
        GameObject stone = LevelScene.Make("Stone", new Vector3(10, 0), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(Animator), typeof(MovingObstacles));
        EngineHost.Run(0.1f);
        Assert.Equal(-8f, stone.GetComponent<Rigidbody2D>().velocity.x);
        // A hit costs 0.3 health and makes the stone a trigger, which must end within about half a
        // second.
        stone.SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.Equal(0.7f, Health, 3);
        Assert.True(stone.GetComponent<Collider2D>().isTrigger);
        EngineHost.Run(0.52f);
        Assert.False(stone.GetComponent<Collider2D>().isTrigger);
        // With the hero at x = 11, past the stone, the stone is destroyed within about 2 s.
        player.transform.position = new Vector3(11, 0);
        EngineHost.Run(2.02f);
        Assert.True(stone == null);
    }

    [Fact]
    public void BulletsExplode()
    {
        // The rocket prefab gets a body and the Boom explosion, and GunMonsters must fire a copy
        // moving left at 20.
        GameObject explosion = EngineHost.Prefab("Boom");
        GameObject rocket = EngineHost.Prefab("EnemyRocket");
        rocket.AddComponent<Rigidbody2D>();
        rocket.AddComponent<BulletShotEnemy>().explosion = explosion;
        GunMonsters gun = new GameObject("Gun").AddComponent<GunMonsters>();
        gun.rocket = rocket.GetComponent<Rigidbody2D>();
        gun.ShotBullet();
        BulletShotEnemy shot = Object.FindObjectOfType<BulletShotEnemy>();
        Assert.Equal(-20f, shot.GetComponent<Rigidbody2D>().velocity.x);
        // Hitting the hero spawns a Boom copy. Within about 3 s the rocket is deactivated, not
        // destroyed.
        shot.SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.NotNull(Find("Boom(Clone)"));
        EngineHost.Run(3.02f);
        Assert.False(shot.gameObject.activeSelf);

        BulletShot bullet = LevelScene.Make("Bullet", Vector3.zero, typeof(BoxCollider2D)).AddComponent<BulletShot>();
        bullet.explosion = explosion;
        // The hero's bullet must survive a Coins trigger and be destroyed by a Monster one, which
        // leaves a second Boom copy.
        Hit(bullet, "Coins");
        EngineHost.Frame();
        Assert.True(bullet != null);
        Hit(bullet, "Monster");
        EngineHost.Frame();
        Assert.True(bullet == null);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Boom(Clone)"));
    }

    [Fact]
    public void AnimatorsRunOnlyNearTheHero()
    {
        // Near at x = 5 and Far at x = 40 both use distance 10, so after a second only Near's
        // Animator stays enabled.
        Animator near = Body("Near", 5, typeof(AnimatorHandle), typeof(CameraVisible)).GetComponent<Animator>();
        Animator far = Body("Far", 40, typeof(AnimatorHandle), typeof(CameraVisible)).GetComponent<Animator>();
        near.GetComponent<AnimatorHandle>().distance = 10;
        far.GetComponent<AnimatorHandle>().distance = 10;
        EngineHost.Run(1.02f);
        Assert.True(near.enabled);
        Assert.False(far.enabled);
    }
}
