/*
 * Keeps persisted hammer and boomerang counts, stored under the PlayerPrefs keys "NumRiu" and
 * "NumBoomerang", and lets the player pick one of them as a bonus weapon. Each button click spends
 * one item, shows its sprite and records the weapon id (1 hammer, 2 boomerang) in
 * ItemManager.Ins.LsBonus[2]. SetValueBonus and SetValueBonus2 then compare that slot with the
 * clicked id. A different id refunds the weapon held before and takes the slot. The same id
 * refunds the item, hides the sprite and empties the slot, so a second click on a chosen weapon
 * undoes the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWeapon : MonoBehaviour
{
    /// <summary>
    /// In-memory copies of the stored counts, reloaded from PlayerPrefs by every SetText call.
    /// </summary>
    private int _numHammer = 0, _numBoomerang = 0;
    public Button Hammer, Boomerang;
    public GameObject Wepon;
    /// <summary>
    /// Set when a click spent an item; lets a click at zero count still deselect that weapon.
    /// </summary>
    public bool IsHammerClick= false, IsBoomerClick = false;
    public Text NumHammer, NumBoomer;
    public Sprite HammerSprite, BoomerSprite;
    public SpriteRenderer WeaponImg;
    void Start()
    {
        SetText();
        // The weapon sprite stays hidden until a click selects a weapon.
        WeaponImg.gameObject.SetActive(false);
    }

    private void SetText()
    {
        // Reloading from PlayerPrefs here means callers must save a changed count before calling
        // SetText, or the change is lost.
        _numHammer = PlayerPrefs.GetInt("NumRiu", 0);
        _numBoomerang = PlayerPrefs.GetInt("NumBoomerang", 0);
        NumHammer.text = "X" + _numHammer;
        NumBoomer.text = "X" + _numBoomerang;
    }

    public void BtnHammerOnClick()
    {
        if (_numHammer > 0)
        {
            IsHammerClick = true;
            _numHammer--;
            PlayerPrefs.SetInt("NumRiu", _numHammer);
            WeaponImg.sprite = HammerSprite;
            WeaponImg.gameObject.SetActive(true);
            SetText();
            SetValueBonus(1);
        }
        else
        {
            // With no items left, a click can only deselect, and only if this weapon was spent
            // earlier.
            if (IsHammerClick)
            {
                IsHammerClick = false;
                SetValueBonus2(1);
            }

        }
    }

    public void BtnBoomerangOnClick()
    {
        if (_numBoomerang > 0)
        {
            IsBoomerClick = true;
            _numBoomerang--;
            PlayerPrefs.SetInt("NumBoomerang", _numBoomerang);
            WeaponImg.sprite = BoomerSprite;
            WeaponImg.gameObject.SetActive(true);
            SetText();
            SetValueBonus(2);

        }
        else
        {
            if (IsBoomerClick)
            {
                IsBoomerClick = false;
                SetValueBonus2(2);

            }

        }
      
    }
    /// <summary>
    /// Runs after a click has already spent one item. With hammer count 3, the first click leaves 2
    /// and the slot becomes 1. A second click leaves 1, finds the slot equal to 1 and adds 2, so
    /// the count is back to 3 and the slot is 0.
    /// </summary>
    private void SetValueBonus(int id)
    {
        // Index 2 of LsBonus holds the chosen weapon id, with 0 meaning nothing chosen.
        if (ItemManager.Ins != null && ItemManager.Ins.LsBonus[2] != 0) 
        {
            int idBonus = ItemManager.Ins.LsBonus[2];
            if (id != idBonus)
            {
                // Returns the one item spent on the weapon that is being replaced.
                switch (idBonus)
                {
                    case 1:
                        _numHammer++;
                        PlayerPrefs.SetInt("NumRiu", _numHammer);
                        SetText();
                        break;

                    case 2:
                        _numBoomerang++;
                        PlayerPrefs.SetInt("NumBoomerang", _numBoomerang);
                        SetText();
                        break;
                }
                ItemManager.Ins.LsBonus[2] = id;
            }
            else
            {
                // Adds 2: one for the item this click just spent and one for the item spent when
                // the weapon was chosen.
                switch (idBonus)
                {
                    case 1:
                        _numHammer += 2;
                        PlayerPrefs.SetInt("NumRiu", _numHammer);
                        SetText();
                        break;

                    case 2:
                        _numBoomerang += 2;
                        PlayerPrefs.SetInt("NumBoomerang", _numBoomerang);
                        SetText();
                        break;
                }
                WeaponImg.gameObject.SetActive(false);
                ItemManager.Ins.LsBonus[2] = 0;
            }

        }
        else
        {
            // With an empty slot the clicked weapon is recorded; with no ItemManager nothing is
            // recorded and the item stays spent.
            if (ItemManager.Ins != null)
            {             
                    ItemManager.Ins.LsBonus[2] = id;                
            }

        }
    }

    /// <summary>
    /// Called from a click at zero count, so the same-id branch returns only the one item spent at
    /// selection. With 1 hammer, a click leaves 0 and sets the slot to 1. The next click refunds 1
    /// and clears the slot.
    /// </summary>
    private void SetValueBonus2(int id)
    {
        if (ItemManager.Ins != null && ItemManager.Ins.LsBonus[2] != 0)
        {
            int idBonus = ItemManager.Ins.LsBonus[2];
            if (id != idBonus)
            {
                switch (idBonus)
                {
                    case 1:
                        _numHammer++;
                        PlayerPrefs.SetInt("NumRiu", _numHammer);
                        SetText();
                        break;

                    case 2:
                        _numBoomerang++;
                        PlayerPrefs.SetInt("NumBoomerang", _numBoomerang);
                        SetText();
                        break;
                }
                ItemManager.Ins.LsBonus[2] = id;
            }
            else
            {
                switch (idBonus)
                {
                    case 1:
                        _numHammer++;
                        PlayerPrefs.SetInt("NumRiu", _numHammer);
                        SetText();
                        break;

                    case 2:
                        _numBoomerang++;
                        PlayerPrefs.SetInt("NumBoomerang", _numBoomerang);
                        SetText();
                        break;
                }
                WeaponImg.gameObject.SetActive(false);
                ItemManager.Ins.LsBonus[2] = 0;
            }

        }
        else
        {
            if (ItemManager.Ins != null)
            {
                ItemManager.Ins.LsBonus[2] = id;
            }

        }
    }
    
}
