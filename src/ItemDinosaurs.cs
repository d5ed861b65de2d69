/*
 * Lets the player spend one of three stored dinosaur items (normal, fire, sand) and tracks which
 * kind is currently chosen. Counts live in PlayerPrefs and are mirrored in fields that SetText
 * reloads and shows as "X" plus the count. Each click spends one unit and passes its kind ID (1
 * normal, 2 fire, 3 sand) to SetValueBonus, which records the choice in
 * ItemManager.Ins.LsBonus[1], where 0 means none. Choosing another kind refunds the held one, and
 * choosing the same kind again refunds it and clears the choice. At a zero count, a click on a
 * kind used earlier goes to SetValueBonus2 instead, and ChangeDot marks the button with its own
 * indices (0 normal, 1 sand, 2 fire).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ItemDinosaurs : MonoBehaviour
{
    /// <summary>
    /// Cached copies of the PlayerPrefs counts; every change is written back to PlayerPrefs at once
    /// so the two stay equal.
    /// </summary>
    int _numSandDinosaurs, _numFireDinosaurs, _numNormalDinosaurs;
    public Button SandKl, FireKl, NormalKl;
    public GameObject Player;

    public Text NumKlSand, NumKlFire, NumKlNormal;

    public List<GameObject> LstDot;
    /// <summary>
    /// Set once a kind has been spent through this component, and cleared when a zero-count click
    /// routes to SetValueBonus2.
    /// </summary>
    bool isCatClick, isLuaClick, isThuongClick;
    private void Start()
    {
        SetText();
        SandKl.onClick.AddListener(KLCatOnClick);
        NormalKl.onClick.AddListener(KLThuongOnClick);
        FireKl.onClick.AddListener(KLLuaOnClick);
        // -1 hides every dot, so nothing is marked until a kind is chosen.
        ChangeDot(-1);
    }
    /// <summary>
    /// Shows only the dot at index id; an id outside the list range leaves all dots hidden, the
    /// same as -1.
    /// </summary>
    public void ChangeDot(int id)
    {
        if (id == -1)
        {
            for (int i = 0; i < LstDot.Count; i++)
            {
                LstDot[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < LstDot.Count; i++)
            {
                if (i == id)
                {
                    LstDot[i].SetActive(true);
                }
                else
                {
                    LstDot[i].SetActive(false);
                }
            }
        }
    }

    void SetText()
    {
        _numSandDinosaurs = PlayerPrefs.GetInt("NumSandDinosaurs", 0);
        _numFireDinosaurs = PlayerPrefs.GetInt("NumFireDinosaurs", 0);
        _numNormalDinosaurs = PlayerPrefs.GetInt("NumNormalDinosaurs", 0);
        NumKlSand.text = "X" + _numSandDinosaurs;
        NumKlNormal.text = "X" + _numNormalDinosaurs;
        NumKlFire.text = "X" + _numFireDinosaurs;
    }

    public void KLCatOnClick()
    {
        // The unit is taken before SetValueBonus runs, so a repeat pick of the same kind must
        // refund two to come out even. Example: with 2 sand, the first click leaves 1 and holds 3;
        // the second click drops to 0, then refunds 2, back to 2 with nothing held.
        if (_numSandDinosaurs > 0)
        {
            isCatClick = true;
            _numSandDinosaurs--;
            PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
            if (PlayerShopAnimation.Ins != null)
            {
                PlayerShopAnimation.Ins.PlayKLCat();
            }
            SetText();
            SetValueBonus(3);
            ChangeDot(1);
        }
        else
        {
            // With 0 left and sand picked earlier, nothing is spent, so SetValueBonus2 refunds
            // only one. Example: with 1 sand, a click goes to 0 holding 3, and another click
            // brings the count to 1 and clears the hold.
            if (isCatClick)
            {
                isCatClick = false;
                SetValueBonus2(3);
            }
        }
    }
    public void KLLuaOnClick()
    {
        if (_numFireDinosaurs > 0)
        {
            isLuaClick = true;
            _numFireDinosaurs--;
            PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
            SetText();
            if (PlayerShopAnimation.Ins != null)
            {
                PlayerShopAnimation.Ins.PlayKLLua();
            }
            SetValueBonus(2);
            ChangeDot(2);
        }
        else
        {
            if (isLuaClick)
            {
                isLuaClick = false;
                SetValueBonus2(2);
            }
        }
    }
    public void KLThuongOnClick()
    {
        if (_numNormalDinosaurs > 0)
        {
            isThuongClick = true;
            _numNormalDinosaurs--;
            PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
            if (PlayerShopAnimation.Ins != null)
            {
                PlayerShopAnimation.Ins.PlayKLThuong();
            }
            SetText();
            SetValueBonus(1);
            ChangeDot(0);
        }
        else
        {
            if (isThuongClick)
            {
                isThuongClick = false;
                SetValueBonus2(1);
            }
        }
    }
    /// <summary>
    /// Works like SetValueBonus, except a repeat pick refunds one unit instead of two because the
    /// caller spent nothing, and it has no path that creates LsBonus.
    /// </summary>
    void SetValueBonus2(int id)
    {
        print(id);
        if (ItemManager.Ins != null)
        {
            if (ItemManager.Ins.LsBonus[1] != 0)
            {
                int idBonus = ItemManager.Ins.LsBonus[1];
                print("Chay vao dau " + idBonus);
                // A different kind was held, so one unit of it is returned and id becomes the held
                // kind.
                if (id != idBonus)
                {
                    switch (idBonus)
                    {
                        case 1:
                            _numNormalDinosaurs++;
                            PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
                            SetText();
                            break;
                        case 2:
                            _numFireDinosaurs++;
                            PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
                            SetText();
                            break;
                        case 3:
                            _numSandDinosaurs++;
                            PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
                            SetText();
                            break;
                    }
                    ItemManager.Ins.LsBonus[1] = id;
                }
                else
                {
                    print("Chay vao day " + idBonus);
                    switch (idBonus)
                    {
                        case 1:
                            _numNormalDinosaurs += 1;
                            PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
                            SetText();
                            break;
                        case 2:
                            _numFireDinosaurs += 1;
                            PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
                            SetText();
                            break;
                        case 3:
                            _numSandDinosaurs += 1;
                            PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
                            SetText();
                            break;
                    }
                    if (PlayerShopAnimation.Ins != null)
                    {
                        PlayerShopAnimation.Ins.PlayDefault();
                    }
                    ItemManager.Ins.LsBonus[1] = 0;
                }
            }
            else
            {
                if (ItemManager.Ins != null)
                {
                    ItemManager.Ins.LsBonus[1] = id;
                }
            }
        }
    }

    /// <summary>
    /// Records id as the held kind after a unit was spent. It reads and writes LsBonus[1], so the
    /// list needs at least two entries.
    /// </summary>
    void SetValueBonus(int id)
    {
        print(id);
        if (ItemManager.Ins != null)
        {
            if (ItemManager.Ins.LsBonus[1] != 0)
            {
                int idBonus = ItemManager.Ins.LsBonus[1];
                print("Chay vao dau " + idBonus);
                // Switching kinds: the previously held unit is refunded and id takes its place, so
                // at most one unit is held at a time.
                if (id != idBonus)
                {
                    switch (idBonus)
                    {
                        case 1:
                            _numNormalDinosaurs++;
                            PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
                            SetText();
                            break;
                        case 2:
                            _numFireDinosaurs++;
                            PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
                            SetText();
                            break;
                        case 3:
                            _numSandDinosaurs++;
                            PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
                            SetText();
                            break;
                    }
                    ItemManager.Ins.LsBonus[1] = id;
                }
                else
                {
                    print("Chay vao day " + idBonus);
                    switch (idBonus)
                    {
                        case 1:
                            // Two come back: one for the unit spent on this click and one for the
                            // unit held since the earlier pick.
                            _numNormalDinosaurs += 2;
                            PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
                            SetText();
                            break;
                        case 2:
                            _numFireDinosaurs += 2;
                            PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
                            SetText();
                            break;
                        case 3:
                            _numSandDinosaurs += 2;
                            PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
                            SetText();
                            break;
                    }
                    if (PlayerShopAnimation.Ins != null)
                    {
                        PlayerShopAnimation.Ins.PlayDefault();
                    }
                    // 0 means no kind is held, so the next pick of any kind starts fresh.
                    ItemManager.Ins.LsBonus[1] = 0;
                }
            }
            else
            {
                if (ItemManager.Ins != null)
                {
                    ItemManager.Ins.LsBonus[1] = id;
                }
            }
        }
        else if (ItemManager.Ins != null)
        {
            ItemManager.Ins.LsBonus = CreateList(0, 0, 0);
            ItemManager.Ins.LsBonus[1] = id;
        }
    }
    /// <summary>
    /// Builds a list from the arguments, so CreateList(0, 0, 0) gives three zero slots.
    /// </summary>
    List<T> CreateList<T>(params T[] values)
    {
        return new List<T>(values);
    }
}
