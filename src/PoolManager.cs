using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared pool. Obj[a] is the prefab and TrnsObj[a] the group holding its copies, so both lists
/// must stay aligned.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;
    public List<GameObject> Obj;
    public List<Transform> TrnsObj;

    void Awake()
    {
        Instance = this;
    }
    
    /// <summary>
    /// Reuses the first inactive child of TrnsObj[a] or instantiates Obj[a]; an out-of-range a
    /// throws.
    /// </summary>
    public GameObject GetObj(int a, Vector2 pos)
    {
        GameObject obj = null;

        for (int i = 0; i < TrnsObj[a].childCount; i++)
        {
            Transform child = TrnsObj[a].GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                obj = child.gameObject;
                child.gameObject.SetActive(true);
                break;
            }
        }

        if (obj == null)
        {
            obj = Instantiate(Obj[a]).gameObject;
            obj.transform.SetParent(TrnsObj[a]);
            obj.name = Obj[a].name;
        }

        obj.transform.position = pos;

        return obj;
    }
}
