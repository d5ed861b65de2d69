/*
 * Builds Map: a canvas with MapLvController, a scroll view whose content holds 16 level markers
 * and the player marker, the sound and music icons, and the Play and Back buttons. The canvas
 * stays inactive until every field is set, so the controller wakes fully wired.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map: 16 level markers across a scroll view's content, the player marker, and the map's
/// buttons on MapLvController.
/// </summary>
public static class MapScene
{
    public static void Create()
    {
        GameObject canvas = Build.Make("Canvas", null, 0, 0, typeof(MapLvController));
        MapLvController map = canvas.GetComponent<MapLvController>();
        map.Scroll = Build.Make("Scroll", canvas.transform, 0, 0, typeof(ScrollRect)).GetComponent<ScrollRect>();
        Transform content = Build.Make("Content", map.Scroll.transform).transform;
        map.LstLevel = new List<Image>();
        for (int i = 1; i <= 16; i++)
        {
            // Markers spread over the 3548 wide content, alternately higher and lower.
            GameObject marker = Build.Make("Level" + i, content, 0, 0, typeof(RectTransform), typeof(Image));
            // x = 220 * i - 120 runs from 100 for Level1 to 3400 for Level16; even levels sit at y
            // = 100 and odd ones at y = -100.
            marker.GetComponent<RectTransform>().anchoredPosition = new Vector2(220 * i - 120, i % 2 == 0 ? 100 : -100);
            marker.GetComponent<Image>().sprite = Build.Sprite("level" + i);
            map.LstLevel.Add(marker.GetComponent<Image>());
        }
        // The player marker starts at the content's origin.
        map.Player = Build.Make("Marker", content, 0, 0, typeof(Image));
        map.Player.GetComponent<Image>().sprite = Build.Sprite("player");
        map.SoundOn = Build.Sprite("SoundOn");
        map.SoundOff = Build.Sprite("SoundOff");
        map.MusicOn = Build.Sprite("MusicOn");
        map.MusicOff = Build.Sprite("MusicOff");
        map.sound = Build.Icon("Sound", canvas.transform, map.BtnSoundOnClick);
        map.music = Build.Icon("Music", canvas.transform, map.BtnMusicOnClick);
        Build.Button("Play", canvas.transform, map.BtnPlayOnClick);
        Build.Button("Back", canvas.transform, map.BtnBackOnClick);

        canvas.SetActive(true);
    }
}
