// Stand-in for PathologicalGames.PoolManager (the pooling library): pools by name, made on first use;
// Spawn reuses a despawned instance of the same prefab or instantiates one; Despawn deactivates an
// instance and keeps it for reuse, at once or after a delay (one pending delayed despawn per instance).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(poolName, out pool) || pool == null)
                {
                    // This stub makes a new pool for a name it has not seen; the library's Pools
                    // lookup throws KeyNotFoundException instead.
                    pool = new GameObject(poolName).AddComponent<SpawnPool>();
                    pools[poolName] = pool;
                }
                return pool;
            }
        }

        internal void Reset() { pools.Clear(); }
    }

    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly HashSet<Transform> delayed = new HashSet<Transform>();

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform instance = prefabOf.Keys.FirstOrDefault(t => t != null && prefabOf[t] == prefab && !t.gameObject.activeSelf);
            if (instance == null)
            {
                instance = Instantiate(prefab, pos, rot);
                instance.parent = transform;
                prefabOf[instance] = prefab;
            }
            instance.position = pos;
            instance.rotation = rot;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab.transform, pos, rot); }

        public void Despawn(Transform instance)
        {
            delayed.Remove(instance);
            if (!prefabOf.ContainsKey(instance)) prefabOf[instance] = instance;
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds)
        {
            if (delayed.Add(instance)) StartCoroutine(DespawnLater(instance, seconds));
        }

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (instance != null && delayed.Contains(instance)) Despawn(instance);
        }
    }
}
