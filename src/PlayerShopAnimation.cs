using Spine.Unity;
using UnityEngine;

/// <summary>
/// The shop's preview of the player, on the chosen mount or on foot.
/// </summary>
public class PlayerShopAnimation : MonoBehaviour
{
    public static PlayerShopAnimation Ins;
    public SkeletonAnimation Ske;

    void Awake()
    {
        Ins = this;
    }

    public void PlayKLCat()
    {
        Play("Sand");
    }

    public void PlayKLLua()
    {
        Play("Fire");
    }

    public void PlayKLThuong()
    {
        Play("Normal");
    }

    public void PlayDefault()
    {
        Play("Idle");
    }

    void Play(string animationName)
    {
        Ske.loop = true;
        Ske.AnimationName = animationName;
    }
}
