using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run: the engine stand-in reset, the scripts' static fields back to their
/// initial values (read before the first test), and the level scenes registered.
/// </summary>
public abstract class EngineTest
{
    static Dictionary<FieldInfo, object> initial;

    protected EngineTest()
    {
        EngineHost.Reset();
        if (initial == null)
        {
            initial = typeof(GameControler).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        }
        foreach (var field in initial) field.Key.SetValue(null, field.Value);
        LevelScene.Register();
    }

    /// <summary>A collider with the tag, away from everything.</summary>
    protected static GameObject Tagged(string tag)
    {
        GameObject go = LevelScene.Make(tag, new Vector3(50, 50), typeof(BoxCollider2D));
        go.tag = tag;
        return go;
    }

    /// <summary>The trigger contact of a tagged collider with the target, as the engine reports it.</summary>
    protected static void Hit(Component target, string tag)
    {
        target.SendMessage("OnTriggerEnter2D", Tagged(tag).GetComponent<Collider2D>());
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    /// <summary>Loads a level scene and runs its first frame (Start).</summary>
    protected static void StartLevel(int buildIndex)
    {
        EngineHost.LoadScene(buildIndex);
        EngineHost.Frame();
    }
}
