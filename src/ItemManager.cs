/*
 * Keeps one instance that survives scene loads, holds the chosen item kind in LsBonus[1] for other
 * scripts, and shows a preview sprite for the saved level. SetValueBonus works straight from
 * PlayerPrefs rather than from another component's cached counts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemManager : MonoBehaviour
{
    public static ItemManager Ins;
    public List<int> LsBonus;
    public Image DemoImg;
    public Color Bg;
    public Sprite Land, Fire, Sand, Ice1, Ice2, Forest, Cloud, Afterglow, Fire2;

    int _numSandDinosaurs, _numFireDinosaurs, _numNormalDinosaurs;
    public List<Sprite> LstSpriteDemo;
    private void Awake()
    {
        // Runs before the duplicate check; level 1 picks index 0, so LstSpriteDemo needs one entry
        // per level.
        DemoImg.sprite = LstSpriteDemo[PlayerPrefs.GetInt("level", 1) - 1];
        // A later copy loaded with a new scene is destroyed at once, so Ins keeps the first
        // instance and its LsBonus.
        if (Ins)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Ins = this;
        }
    }

    private void OnEnable()
    {

    }
    /// <summary>
    /// Counts are reread from PlayerPrefs first, since ItemDinosaurs keeps its own copies. One unit
    /// of the held kind, if any, is refunded before the ID is stored.
    /// </summary>
    public void SetValueBonus(int id)
    {
        _numSandDinosaurs = PlayerPrefs.GetInt("NumSandDinosaurs", 0);
        _numFireDinosaurs = PlayerPrefs.GetInt("NumFireDinosaurs", 0);
        _numNormalDinosaurs = PlayerPrefs.GetInt("NumNormalDinosaurs", 0);
        if (Ins != null)
        {
            if (LsBonus[1] != 0)
            {
                switch (LsBonus[1])
                {
                    case 1:
                        _numNormalDinosaurs ++;
                        PlayerPrefs.SetInt("NumNormalDinosaurs", _numNormalDinosaurs);
                        break;
                    case 2:
                        _numFireDinosaurs ++;
                        PlayerPrefs.SetInt("NumFireDinosaurs", _numFireDinosaurs);
                        break;
                    case 3:
                        _numSandDinosaurs ++;
                        PlayerPrefs.SetInt("NumSandDinosaurs", _numSandDinosaurs);
                        break;
                }
            }
            // There is no same-kind branch here: passing the held ID refunds one unit and keeps
            // that kind held, and passing 0 refunds and clears.
            LsBonus[1] = id;
        }
    }
}
