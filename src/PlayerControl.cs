using UnityEngine;

/// <summary>
/// The player in a stage. The shop's choice arrives through ItemManager.Ins.LsBonus: index 1 the
/// mount (1 Normal, 2 Fire, 3 Sand), index 2 the weapon (1 hammer, 2 boomerang).
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public static PlayerControl Instance;

    public bool isPlaying;
    public int ID;
    public bool haveWepon, haveBoomerang, haveboss;
    public bool IsCatAttack, IsProtect, Tien;
    public Vector2 _velocity;
    public int dem;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        isPlaying = true;
        // Without an ItemManager, as in a stage started on its own, the defaults stay.
        if (ItemManager.Ins != null)
        {
            ID = ItemManager.Ins.LsBonus[1];
            haveWepon = ItemManager.Ins.LsBonus[2] == 1;
            haveBoomerang = ItemManager.Ins.LsBonus[2] == 2;
        }
    }
}
