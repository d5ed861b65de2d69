/*
 * Builds MainMenu: ManagerSound with three AudioSources and blank clips, and a Canvas whose
 * HomeController gets buttons wired to its own methods plus the sound and music sprites. Both
 * roots stay inactive until every field is set; then the sound manager wakes first and the canvas
 * second.
 */
using UnityEngine;

/// <summary>
/// MainMenu: the menu's buttons on HomeController, and ManagerSound with its sources and clips.
/// </summary>
public static class MainMenuScene
{
    public static void Create()
    {
        GameObject sound = Build.Make("ManagerSound", null, 0, 0, typeof(ManagerSound));
        ManagerSound manager = sound.GetComponent<ManagerSound>();
        // Two sources go into Sources, and a third, looping, plays background music; Host.Describe
        // reports only the looping one.
        manager.Sources = new System.Collections.Generic.List<AudioSource> { sound.AddComponent<AudioSource>(), sound.AddComponent<AudioSource>() };
        manager.Backgound = sound.AddComponent<AudioSource>();
        manager.Backgound.loop = true;
        // At 44100 samples a second, one channel, 60 seconds makes 2,646,000 samples.
        manager.Backgound.clip = Build.Clip("music", 60);
        manager.eat = Build.Clip("eat", 0.5f);
        manager.eatKL = Build.Clip("eatKL", 0.5f);
        manager.fire = Build.Clip("fire", 0.5f);
        manager.hit = Build.Clip("hit", 0.5f);
        manager.jump = Build.Clip("jump", 0.5f);

        GameObject canvas = Build.Make("Canvas", null, 0, 0, typeof(HomeController));
        HomeController home = canvas.GetComponent<HomeController>();
        home.BtnStart = Build.Button("Start", canvas.transform, home.BtnStartOnClick);
        home.BtnNewgame = Build.Button("NewGame", canvas.transform, home.BtnNewgameOnClick);
        home.BtnContinue = Build.Button("Continue", canvas.transform, home.BtnContinueOnClick);
        // Only Start is visible at first; NewGame and Continue are hidden.
        home.BtnNewgame.gameObject.SetActive(false);
        home.BtnContinue.gameObject.SetActive(false);
        Build.Button("Home", canvas.transform, home.Home);
        home.SoundOn = Build.Sprite("SoundOn");
        home.SoundOff = Build.Sprite("SoundOff");
        home.MusicOn = Build.Sprite("MusicOn");
        home.MusicOff = Build.Sprite("MusicOff");
        // Icon buttons also carry an Image for the on and off sprites.
        home.BtnSound = Build.Icon("Sound", canvas.transform, home.BtnSoundOnClick);
        home.BtnMusic = Build.Icon("Music", canvas.transform, home.BtnMusicOnClick);
        Build.Button("MoreGames", canvas.transform, home.BtnMoreGame);

        sound.SetActive(true);
        canvas.SetActive(true);
    }
}
