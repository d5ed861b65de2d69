/*
 * Pools components per subclass: Spawn reactivates the first pooled instance or clones this
 * GameObject, and Recycle deactivates one and pools it. The static lists are shared by every
 * instance of one T. RecycleAll drops spawned objects without pooling them, while RecycleAll2
 * pools them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The (T)this casts succeed only when the subclass passes itself as T.
/// </summary>
public class GamePool<T> : MonoBehaviour where T : GamePool<T> {
    public static readonly List<T> PooledObjects = new List<T>();
    public static readonly List<T> SpawnedObjects = new List<T>();

    public T Spawn() {
        if (PooledObjects.Count > 0) {
            SpawnedObjects.Add(PooledObjects[0]);
            PooledObjects[0].gameObject.SetActive(true);
            PooledObjects.Remove(PooledObjects[0]);
            // The instance just moved is now the last spawned entry.
            return SpawnedObjects[SpawnedObjects.Count - 1];
        }
        // Instantiate copies this object's whole GameObject, then fetches its T component.
        var spawned = Instantiate(gameObject).GetComponent<T>();
        spawned.gameObject.SetActive(true);
        SpawnedObjects.Add(spawned);
        return spawned;
    }

    public void Recycle() {
        SpawnedObjects.Remove((T)this);
        PooledObjects.Add((T)this);
        gameObject.SetActive(false);
    }

    public void RecycleAll() {
        if (SpawnedObjects.Count < 0) return;
        for (var i = 0; i < SpawnedObjects.Count; i++)
            if (SpawnedObjects[i].gameObject.activeInHierarchy)
                SpawnedObjects[i].gameObject.SetActive(false);
        SpawnedObjects.Clear();
    }

    public static void RecycleAll2() {
        if (SpawnedObjects.Count < 0) return;
        for (var i = 0; i < SpawnedObjects.Count; i++) {
            PooledObjects.Add(SpawnedObjects[i]);
            if (SpawnedObjects[i].gameObject.activeInHierarchy)
                SpawnedObjects[i].gameObject.SetActive(false);
        }
        SpawnedObjects.Clear();
    }
}
