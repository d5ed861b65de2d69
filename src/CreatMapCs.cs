/*
 * Runs a level scene. It sets itself as Instance in Awake so other scripts can reach it from
 * Start. It wires the skip button to load MainMenu and reads the current level, 1 when unset.
 * TilesetInfor only holds serialized tileset numbers with defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class TilesetInfor
{
    public int NumRow = 14;
    public int NumCol = 26;

    public int Padding = 2;
    public int TileSize = 32;
}

public class CreatMapCs : MonoBehaviour
{
    public static CreatMapCs Instance;
    public int Width, Height;
    private Vector2 center;
    public Vector2 _pos;
    public PlayerControl Player;
    public int Lv;

    public Button btnSkip;
    public GameObject victory;
    public List<GameObject> EnemiesPrefab;
    public List<GameObject> ItemsPrefab;
    public List<GameObject> SandPrefab;
    // Use this for initialization

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        btnSkip.onClick.AddListener(Skip);
        Lv = PlayerPrefs.GetInt("level", 1);
    }

    public void Skip()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void OnPress()
    {
        print("Press");
    }
}
