using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run: the engine stand-in reset, the scripts' static fields back to their
/// initial values, and the level scenes registered.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
        foreach (Type type in typeof(GameControler).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
            type.TypeInitializer?.Invoke(null, null);
        }
        LevelScene.Register();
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
