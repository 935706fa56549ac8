// Stand-in for PathologicalGames' PoolManager: named spawn pools that reuse despawned instances.
// Not PoolManager: a small working replacement, called members only.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    // A pool in the scene: registers itself under poolName and spawns copies of its prefabs under itself.
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<GameObject> prefabs = new List<GameObject>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake() { PoolManager.Pools[poolName] = this; }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            int i = despawned.FindIndex(d => d && d.name == prefabName);
            Transform t;
            if (i >= 0)
            {
                t = despawned[i];
                despawned.RemoveAt(i);
            }
            else
            {
                t = ((GameObject)Instantiate(prefabs.First(p => p.name == prefabName), pos, rot)).transform;
                t.gameObject.name = prefabName;
                t.parent = transform;
            }
            t.position = pos;
            t.rotation = rot;
            t.gameObject.SetActive(true);
            return t;
        }

        public void Despawn(Transform instance)
        {
            if (!instance.gameObject.activeSelf) return;
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}
