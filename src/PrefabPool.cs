using System.Collections.Generic;
using UnityEngine;
namespace BeastBreaker.UI
{
    /// <summary>
    /// Spawns instances of one prefab under its own transform and keeps despawned ones for reuse;
    /// instances are reused in the order they were made, so spawned ones show in spawn order.
    /// </summary>
    public class PrefabPool : MonoBehaviour
    {
        #region INSPECTOR
        [SerializeField] private GameObject prefab;
        #endregion

        #region STATE
        private readonly List<GameObject> instances = new List<GameObject>();
        private int spawnedCount;
        #endregion

        public T Spawn<T>()
        {
            if (spawnedCount == instances.Count)
            {
                instances.Add(Instantiate(prefab, transform));
            }

            var instance = instances[spawnedCount++];
            instance.SetActive(true);
            return instance.GetComponent<T>();
        }

        public void DespawnAll()
        {
            foreach (var instance in instances)
            {
                instance.SetActive(false);
            }

            spawnedCount = 0;
        }
    }
}
