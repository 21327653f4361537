/*
 * Builds the build list of 35 scene names and registers one builder for all thirty level scenes,
 * which creates the objects the level scripts look up by name or tag. Register must run before a
 * level scene loads, so the host can map a build index to a name and that name to Build. Build
 * lays the level out along the x axis: a checkpoint at 4, coins at 8 to 12, lamps at 14 to 18 and
 * the victory point at 20. Make, Trigger and Dialog are the helpers Build uses, and Touch stands
 * in for physics contacts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part for one level: the build list and a builder for Level01 (build index 5) that
/// creates the objects the level scripts look up by name and tag, as the scene file would hold them.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// Indices follow list order: Menu is 0, the four select screens are 1 to 4, and Level n sits
    /// at index n + 4, so Level01 is 5 and Level30 is 34.
    /// </summary>
    public static readonly string[] BuildList = BuildNames();

    static string[] BuildNames()
    {
        var names = new List<string> { "Menu", "Seasson", "LevelSelect", "LevelSelect 1", "LevelSelect 2" };
        // The "00" format pads to two digits: 1 gives "Level01" and 30 gives "Level30", matching
        // the names Register uses.
        for (int i = 1; i <= 30; i++) names.Add("Level" + i.ToString("00"));
        return names.ToArray();
    }

    /// <summary>Sets the build list and registers the level builder for every level scene.</summary>
    public static void Register()
    {
        // AddRange appends, so Level01 lands at index 5 only if the host list is empty beforehand.
        EngineHost.buildList.AddRange(BuildList);
        // Every level name maps to the same Build, so all thirty levels get the same layout.
        for (int i = 1; i <= 30; i++) EngineHost.RegisterScene("Level" + i.ToString("00"), Build);
    }

    /// <summary>
    /// Components are added in the order given, on an object placed at the given world position.
    /// </summary>
    public static GameObject Make(string name, Vector3 position, params System.Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        foreach (System.Type type in components) go.AddComponent(type);
        return go;
    }

    static GameObject Trigger(string name, string tag, float x, System.Type script)
    {
        // Triggers sit on the ground line at y 0; isTrigger is set after the script has been
        // added.
        GameObject go = Make(name, new Vector3(x, 0), typeof(BoxCollider2D), script);
        go.tag = tag;
        go.GetComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    static GameObject Dialog(string name, System.Type marker)
    {
        GameObject dialog = new GameObject(name);
        DialogManager manager = dialog.AddComponent<DialogManager>();
        // The shadow object is not parented to the dialog, while Root is parented under it.
        manager.shadown = new GameObject(name + "Shadow");
        manager.root = Make("Root", Vector3.zero);
        manager.root.transform.parent = dialog.transform;
        // The marker component is added last, after the manager's shadow and Root fields are
        // filled.
        dialog.AddComponent(marker);
        return dialog;
    }

    public static void Build()
    {
        Make("AudioManager", Vector3.zero, typeof(AudioManager));
        Make("PlayingMusic", Vector3.zero, typeof(PlayingMusic));

        GameObject ground = Make("Ground", new Vector3(50, -1), typeof(BoxCollider2D));
        ground.layer = LayerMask.NameToLayer("Ground");
        ground.GetComponent<BoxCollider2D>().size = new Vector2(200, 1);

        GameObject player = Make("Player", Vector3.zero, typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D));
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("Player");
        GameObject rocket = EngineHost.Prefab("Rocket");
        rocket.AddComponent<BoxCollider2D>();
        PlayerControl control = player.AddComponent<PlayerControl>();
        control.speed = 7;
        control.jumpPower = 500;
        // A mask with only the Ground layer's bit set; for example, layer index 8 gives 256. If
        // the layer name is unknown, NameToLayer gives -1, and C# masks the shift count to 31, so
        // the mask becomes int.MinValue.
        control.layerMask = 1 << LayerMask.NameToLayer("Ground");
        // The check point is placed before it is parented; the player stands at the origin, so its
        // offset from the player is (0, -0.6).
        control.groundCheck = Make("groundCheck", new Vector3(0, -0.6f)).transform;
        control.groundCheck.parent = player.transform;
        control.bullet = Make("bulletPoint", new Vector3(0.5f, 0)).gameObject;
        control.bullet.transform.parent = player.transform;
        // The rocket prefab gets a BoxCollider2D and a Rigidbody2D, and the controller holds the
        // Rigidbody2D.
        control.rocket = rocket.AddComponent<Rigidbody2D>();

        GameObject moveUI = Make("MoveUI", Vector3.zero, typeof(BoxCollider), typeof(MoveUI));
        moveUI.GetComponent<MoveUI>().direct = 1;
        GameObject pause = Make("Pause", Vector3.zero, typeof(BoxCollider), typeof(PauseDialog));
        Make("CoinsLabel", Vector3.zero, typeof(UILabel));
        // These are bare objects with no components; they exist only so lookups by name find them.
        foreach (string star in new[] { "Star1", "Star2", "Star3", "Star11", "Star22", "Star33", "Heart1", "Heart2", "Heart3" })
            Make(star, Vector3.zero);
        Make("HealthBar", Vector3.zero, typeof(UISlider), typeof(HandleProgressBarPlayer));
        Make("ScriptManager", Vector3.zero, typeof(AudioSource), typeof(DelayTurnOnMusic));

        GameObject controler = Make("GameControler", Vector3.zero, typeof(GameControler), typeof(GameManagers), typeof(DelegateManager));
        // GameManagers gets the move button and the pause button as its list of controls.
        controler.GetComponent<GameManagers>().listControls = new List<GameObject> { moveUI, pause };

        SpecialEffect effects = Make("SpecialEffect", Vector3.zero).AddComponent<SpecialEffect>();
        effects.doubleEffect = EngineHost.Prefab("DoubleEffect");
        effects.labelEffect20 = EngineHost.Prefab("LabelEffect20");
        effects.waterEffect = EngineHost.Prefab("WaterEffect");
        effects.explosions = EngineHost.Prefab("Explosions");
        Make("Toast", Vector3.zero, typeof(UILabel), typeof(Toast));

        GameObject camera = Make("MainCamera", new Vector3(0, 0, -10), typeof(Camera));
        camera.tag = "MainCamera";
        CameraFollow follow = camera.AddComponent<CameraFollow>();
        follow.roadY = 100;
        follow.minXAndY = new Vector2(-10, -5);
        follow.maxXAndY = new Vector2(100, 5);
        follow.bgDefault = Make("Background", Vector3.zero, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        follow.listBG = new List<Sprite>();
        // Four placeholder sprites named BG1 to BG4 fill the background list.
        for (int i = 1; i <= 4; i++) follow.listBG.Add(new Sprite { name = "BG" + i });

        IntroStoryUI intro = Make("IntroStory", Vector3.zero).AddComponent<IntroStoryUI>();
        intro.intro = Make("Intro", Vector3.zero, typeof(TweenAlpha));
        // Disabled so the tween does not run by itself; Unity calls Update only on enabled
        // behaviours.
        intro.intro.GetComponent<TweenAlpha>().enabled = false;
        // Both story panels start 700 units below the origin.
        intro.story1 = Make("Story1", new Vector3(0, -700));
        intro.story2 = Make("Story2", new Vector3(0, -700));

        Dialog("DialogVictory", typeof(DialogVictory));
        Dialog("DialogLevelFail", typeof(DialogLevelFail));
        DialogRevival revival = Dialog("DialogRevival", typeof(DialogRevival)).GetComponent<DialogRevival>();
        revival.timer = Make("RevivalTimer", Vector3.zero, typeof(UILabel)).GetComponent<UILabel>();
        revival.labelGems = Make("RevivalGems", Vector3.zero, typeof(UILabel)).GetComponent<UILabel>();

        Trigger("CheckPoint", "CheckPoint", 4, typeof(Animator)).AddComponent<CheckPointPlayer>();
        GameObject coinEffect = EngineHost.Prefab("CoinEffect");
        coinEffect.AddComponent<DespawnObject>();
        for (int i = 1; i <= 3; i++)
            Trigger("Coin" + i, "Coins", 6 + 2 * i, typeof(CoinManagers)).GetComponent<CoinManagers>().explosions = coinEffect;
        GameObject lampEffect = EngineHost.Prefab("LampEffect");
        for (int i = 1; i <= 3; i++)
            Trigger("Lamp" + i, "Lamp", 12 + 2 * i, typeof(Lamp)).GetComponent<Lamp>().lampEffect = lampEffect;
        GameObject firework = Make("Firework", Vector3.zero);
        // The firework starts inactive, and the victory point at x 20 holds a reference to it.
        firework.SetActive(false);
        Trigger("VictoryPoint", "Victory", 20, typeof(VictoryPoint)).GetComponent<VictoryPoint>().firework = firework;
    }

    /// <summary>The contact the engine's physics would report: each side gets OnTriggerEnter2D with the other's collider.</summary>
    public static void Touch(GameObject a, GameObject b)
    {
        // The first object receives the message before the second. Where a side has no Collider2D,
        // the other side receives null.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }
}
