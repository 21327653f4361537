/*
 * Covers boxes and items, pooling, the camera, backgrounds and audio settings in the scene at
 * build index 5, which the constructor starts for each test while also caching the player. Objects
 * are built with LevelScene.Make and driven by messages, touches and timed runs. Results are read
 * from transforms, collider and renderer states, the Items pool and AudioManager.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>Jobs 11, 12 and 15: boxes and items, camera and backgrounds, sound and music settings.</summary>
public class WorldTests : EngineTest
{
    GameObject player;

    public WorldTests()
    {
        StartLevel(5);
        player = Find("Player");
    }

    [Fact]
    public void BoxesBreakFromBelowOrByABullet()
    {
        LevelScene.Make("ScoresLabel", Vector3.zero, typeof(UILabel));
        // Two boxes: one is hit by the player and the other by a Bullet-tagged object, and both
        // must end up broken.
        BreakBoxOld[] boxes = new BreakBoxOld[2];
        for (int b = 0; b < 2; b++)
        {
            boxes[b] = LevelScene.Make("Box" + b, new Vector3(0, 3), typeof(BoxCollider2D), typeof(SpriteRenderer)).AddComponent<BreakBoxOld>();
            boxes[b].hitSprite = new Sprite { name = "Broken" };
            boxes[b].spawnForce = boxes[b].spawnForce1 = boxes[b].spawnForce2 = boxes[b].spawnForce3 = new Vector3(0, 100);
            GameObject[] pieces = Enumerable.Range(0, 4).Select(i => LevelScene.Make("Piece", Vector3.zero, typeof(BoxCollider2D), typeof(Rigidbody2D))).ToArray();
            boxes[b].spawnGameObject = pieces[0]; boxes[b].spawnGameObject1 = pieces[1]; boxes[b].spawnGameObject2 = pieces[2]; boxes[b].spawnGameObject3 = pieces[3];
        }
        EngineHost.Frame();
        // A contact at the box's own height must not break it; a contact from below, at y 1, must.
        player.transform.position = new Vector3(0, 3);
        boxes[0].SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        Assert.True(boxes[0].GetComponent<Collider2D>().enabled);
        player.transform.position = new Vector3(0, 1);
        boxes[0].SendMessage("OnCollisionEnter2D", new Collision2D(player.GetComponent<Collider2D>()));
        GameObject bullet = Tagged("Bullet");
        boxes[1].SendMessage("OnCollisionEnter2D", new Collision2D(bullet.GetComponent<Collider2D>()));
        foreach (BreakBoxOld box in boxes)
        {
            Assert.False(box.GetComponent<Collider2D>().enabled);
            Assert.Equal("Broken", box.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(new Vector2(0, 2), (Vector2)box.spawnGameObject.GetComponent<Rigidbody2D>().velocity);
        }
        // The two breaks leave two children under Items.
        Assert.Equal(2, Find("Items").transform.childCount);
        // After 1.52 s the last piece is solid, no longer a trigger. By 3.02 s the first piece and
        // the bullet are both destroyed.
        EngineHost.Run(1.52f);
        Assert.False(boxes[0].spawnGameObject3.GetComponent<Collider2D>().isTrigger);
        EngineHost.Run(1.5f);
        Assert.True(boxes[0].spawnGameObject == null && bullet == null);
    }

    [Fact]
    public void AmmoIsCappedAtTwenty()
    {
        // Starting from 19, two pickups give 20 and then stay at 20, never 21.
        GameControler.Instance.bulletItem = 19;
        for (int i = 0; i < 2; i++)
            LevelScene.Touch(player, LevelScene.Make("Ammo", Vector3.zero, typeof(BoxCollider2D), typeof(BulletManager)));
        Assert.Equal(20f, GameControler.Instance.bulletItem);
        // Both pickups still end up under Items, even though the second adds no ammo.
        Assert.Equal(2, Find("Items").transform.childCount);
    }

    [Fact]
    public void CollectablesGoOnlyToAHitBox()
    {
        GameObject item = LevelScene.Make("Gem", Vector3.zero, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Collectable2D));
        item.GetComponent<Collectable2D>().myRenderer = item.GetComponent<SpriteRenderer>();
        // Without a HitBox2D on the player the touch leaves the gem as it was. With one, the
        // object, its renderer and its collider are all expected to be off.
        LevelScene.Touch(player, item);
        Assert.True(item.activeSelf);
        player.AddComponent<HitBox2D>();
        LevelScene.Touch(player, item);
        Assert.False(item.activeSelf || item.GetComponent<SpriteRenderer>().enabled || item.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void PooledItemsMoveDespawnAndAreReused()
    {
        GameObject prefab = EngineHost.Prefab("Spark");
        prefab.AddComponent<DespawnObject>();
        MoveItems mover = new GameObject("Mover").AddComponent<MoveItems>();
        // direct -1 at speed 2 moves the mover 2 × 0.52 = 1.04 to the left; precision 1 accepts
        // this as -1.
        mover.direct = -1; mover.speed = 2;
        Transform first = PoolManager.Pools["Items"].Spawn(prefab.transform, Vector3.zero, Quaternion.identity);
        EngineHost.Run(0.52f);
        // The spark despawns within 0.52 s, and the pool hands back the same transform on the next
        // spawn.
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(first, PoolManager.Pools["Items"].Spawn(prefab.transform, Vector3.one, Quaternion.identity));
        Assert.Equal(-1f, mover.transform.position.x, 1);

        new GameObject("Demo").AddComponent<PoolManagerDemo>().obj = prefab;
        EngineHost.Frame();
        // The demo is expected to spawn a clone under the object named Bullet within one frame.
        Assert.Equal("Spark(Clone)", Find("Bullet").transform.GetChild(0).name);
    }

    [Fact]
    public void CameraLeadsTheHeroWithinItsBounds()
    {
        Transform camera = Find("MainCamera").transform;
        // Player x values 3, 200 and -30 give camera x values 8, 100 and -10: the first is 5
        // ahead, and the other two stop at the bounds. Camera y stays 5 even though the player is
        // at y 20.
        float[] xs = { 3, 200, -30 }, expected = { 8, 100, -10 };
        for (int i = 0; i < 3; i++)
        {
            player.transform.position = new Vector3(xs[i], 20);
            EngineHost.Run(2f);
            Assert.Equal(expected[i], camera.position.x);
            Assert.Equal(5f, camera.position.y, 2);
        }
    }

    [Fact]
    public void BackgroundsScrollWrapSpinAndScale()
    {
        GameObject strip = new GameObject("Strip");
        ScrollScript scroll = strip.AddComponent<ScrollScript>();
        // Two parts 20 wide, at x 0 and 20, scroll at 10 per second. After 2 s part 0 has wrapped
        // to sit 20 units past part 1.
        scroll.isLoopping = true; scroll.speed = new Vector2(10, 0);
        GameObject[] parts = { LevelScene.Make("Part0", new Vector3(0, 0), typeof(SpriteRenderer)), LevelScene.Make("Part1", new Vector3(20, 0), typeof(SpriteRenderer)) };
        foreach (GameObject part in parts) { part.transform.localScale = new Vector3(20, 10, 1); part.transform.parent = strip.transform; }
        ParallaxBackground parallax = LevelScene.Make("Sky", Vector3.zero, typeof(SpriteRenderer), typeof(ParallaxBackground)).GetComponent<ParallaxBackground>();
        RotationObj spin = new GameObject("Spin").AddComponent<RotationObj>();
        // A 1920-wide screen with resolutionSmall 0.5 is expected to give a local scale of 0.5.
        Screen.width = 1920;
        ResolutionScale scale = new GameObject("Scaled").AddComponent<ResolutionScale>();
        scale.resolutionSmall = 0.5f;
        EngineHost.Run(1f);
        Assert.True(parts[0].transform.position.x < parts[1].transform.position.x);
        EngineHost.Run(1f);
        Assert.Equal(20f, parts[0].transform.position.x - parts[1].transform.position.x, 1);
        // After 2 s the sky's texture offset is 2 and the spinner's z angle is 200.
        Assert.Equal(2f, parallax.GetComponent<Renderer>().material.mainTextureOffset.x, 1);
        Assert.Equal(200f, spin.transform.rotation.eulerAngles.z, 0);
        Assert.Equal(0.5f, scale.transform.localScale.x);
    }

    [Fact]
    public void SoundAndMusicToggles()
    {
        UIToggle sound = LevelScene.Make("Sound", Vector3.zero, typeof(UIToggle), typeof(DialogSoundToggleClick)).GetComponent<UIToggle>();
        UIToggle music = LevelScene.Make("Music", Vector3.zero, typeof(UIToggle), typeof(DialogMusicToogleClick)).GetComponent<UIToggle>();
        EngineHost.Frame();
        Assert.True(sound.value && music.value);
        // Both toggles start on. Switching them off stops the music, sets turnOffWin and keeps the
        // jump sound silent.
        sound.value = music.value = false;
        sound.GetComponent<DialogSoundToggleClick>().MyClick();
        music.GetComponent<DialogMusicToogleClick>().ButtonMusicOnOff();
        Assert.False(AudioManager.instance.bgMusic.isPlaying);
        Assert.True(GameControler.turnOffWin);
        AudioManager.instance.SoundJump.play();
        Assert.False(AudioManager.instance.SoundJump.source.isPlaying);

        // The off settings are expected to carry over into the next scene, build index 6.
        StartLevel(6);
        Assert.False(MyUtils.getSound() || MyUtils.getMusic());
        Assert.False(AudioManager.instance.bgMusic.isPlaying);
    }
}
