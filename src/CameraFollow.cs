/*
 * Sets up the level's backdrop. Awake asks for up to 300 frames per second, and Start shows the
 * level's background texture in Scroll and tints the camera background by level group.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour
{
    public static float MinValue;

    public GameObject player;
    public float speed;
    public int lve;
    public float Max;
    Vector3 oldPos, Newpost;
    public Color sang, toi, lv6, lv7;
    public RawImage Scroll;
    public float a;
    public Vector3 OldPosition;
    public List<Sprite> LstBgSprites;
    public Transform LimitLeft;
    // Use this for initialization

    private void Awake()
    {
        Application.targetFrameRate = 300;
    }

    void Start()
    {
        lve = PlayerPrefs.GetInt("level",1);
        // Levels count from 1, so LstBgSprites needs at least as many entries as the highest
        // level.
        Scroll.texture = LstBgSprites[lve-1].texture;
        // Levels outside 1 to 16 keep the camera's existing colour.
        if (lve == 1 || lve == 2 || lve == 3 || lve == 9 || lve == 10 || lve == 14 || lve == 13)
        {
            GetComponent<Camera>().backgroundColor = sang;
        }
        else if (lve == 4 || lve == 5 || lve == 8 || lve == 11 || lve == 12 || lve == 15 || lve == 16)
        {
            GetComponent<Camera>().backgroundColor = toi;
        }
        else if (lve == 6)
        {
            GetComponent<Camera>().backgroundColor = lv6;
        }
        else if (lve == 7)
        {
            GetComponent<Camera>().backgroundColor = lv7;
        }
    }
 
    void FixedUpdate()
    {
    }
}
