using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared pool. Obj[index] is the prefab and TrnsObj[index] the group holding its copies, so both
/// lists must stay aligned.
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
    /// Reuses the first inactive child of TrnsObj[index] or instantiates Obj[index]; an out-of-range
    /// index throws.
    /// </summary>
    public GameObject GetObj(int index, Vector2 pos)
    {
        GameObject obj = null;

        for (int i = 0; i < TrnsObj[index].childCount; i++)
        {
            Transform child = TrnsObj[index].GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                obj = child.gameObject;
                child.gameObject.SetActive(true);
                break;
            }
        }

        if (obj == null)
        {
            obj = Instantiate(Obj[index]);
            obj.transform.SetParent(TrnsObj[index]);
            obj.name = Obj[index].name;
        }

        obj.transform.position = pos;

        return obj;
    }
}
