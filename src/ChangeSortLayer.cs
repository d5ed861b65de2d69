/*
 * Moves every MeshRenderer below this object onto SortLayerName at Start. It also has two hooks:
 * one plays "crouch2" on the Animator, and one clears PlayerControl's IsCatAttack flag.
 */
using UnityEngine;

public class ChangeSortLayer : MonoBehaviour
{
    public string SortLayerName;
    public int SortLayerIndex;

    // Use this for initialization
    void Start()
    {
        Change(transform);
    }

    /// <summary>
    /// Walks all descendants depth-first and leaves the object's own renderer unchanged.
    /// </summary>
    void Change(Transform trans)
    {
        foreach (Transform child in trans)
        {
            MeshRenderer me = child.GetComponent<MeshRenderer>();
            if (me != null)
            {
                me.sortingLayerName = SortLayerName;
            }

            Change(child);
        }
    }

    public void ChangeAni()
    {
        GetComponent<Animator>().Play("crouch2");
    }

    public void AffterAttack()
    {
        PlayerControl.Instance.IsCatAttack = false;
    }
}
