/*
 * Spawns the prefab of one of four named effects at a world position, unrotated, from the shared
 * "Items" pool. Whoever builds the scene assigns the prefab fields, and callers reach the
 * component through the Singleton base.
 */
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Spawns the effect prefabs at a position from the "Items" pool.
/// </summary>
public class SpecialEffect : Singleton<SpecialEffect>
{
    public GameObject doubleEffect;
    public GameObject labelEffect20;
    public GameObject waterEffect;
    public GameObject explosions;

    public void DoubleEffect(Vector3 position)
    {
        Spawn(doubleEffect, position);
    }

    public void LabelEffect20(Vector3 position)
    {
        Spawn(labelEffect20, position);
    }

    public void WaterEffect(Vector3 position)
    {
        Spawn(waterEffect, position);
    }

    public void Explosions(Vector3 position)
    {
        Spawn(explosions, position);
    }

    void Spawn(GameObject effect, Vector3 position)
    {
        // Only the prefab's transform goes to the pool, which hands back an instance of it; an
        // unassigned field throws here.
        PoolManager.Pools["Items"].Spawn(effect.transform, position, Quaternion.identity);
    }
}
