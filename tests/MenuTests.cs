/*
 * Runs the main menu through Play and checks its buttons. Start swaps itself for NewGame and
 * Continue, and Home swaps them back. NewGame resets saved progress and Continue opens the map at
 * the saved level. Music and Sound save 0 or 1 and swap their icons. The store link, the banner
 * and sound effects are checked through the lines the game prints to Play.Output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartRevealsNewGameAndContinueAndHomeHidesThem()
    {
        Play.Start();
        Assert.Null(GameObject.Find("NewGame"));
        Play.Do("click Start");
        Assert.NotNull(GameObject.Find("NewGame"));
        Assert.NotNull(GameObject.Find("Continue"));
        Assert.Null(GameObject.Find("Start"));
        Play.Do("click Home");
        Assert.Null(GameObject.Find("NewGame"));
        Assert.Null(GameObject.Find("Continue"));
        Assert.NotNull(GameObject.Find("Start"));
    }

    [Fact]
    public void NewGameResetsProgressAndOpensMap()
    {
        // Every progress key is saved with a non-default value so the reset shows; Music 0 is set
        // to show that NewGame leaves it alone.
        Play.Start(("heart", 1), ("score", 70), ("level", 6), ("NumRiu", 2), ("NumBoomerang", 2), ("NumNormalDinosaurs", 2), ("NumFireDinosaurs", 2), ("NumSandDinosaurs", 2), ("Music", 0));
        Play.Do("click Start", "click NewGame");
        Assert.Equal("Map", Play.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("heart"));
        // A default of -1 makes a missing key fail, so NewGame must actually write score 0 rather
        // than delete it.
        Assert.Equal(0, PlayerPrefs.GetInt("score", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        foreach (string count in new[] { "NumRiu", "NumBoomerang", "NumNormalDinosaurs", "NumFireDinosaurs", "NumSandDinosaurs" })
        {
            // Each item count must be written as 0, not just removed.
            Assert.Equal(0, PlayerPrefs.GetInt(count, -1));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void ContinueOpensMapAtTheSavedLevel()
    {
        Play.Start(("level", 3));
        Play.Do("click Start", "click Continue");
        Assert.Equal("Map", Play.Scene);
        Assert.NotNull(GameObject.Find("Level3"));
        Assert.Null(GameObject.Find("Level4"));
    }

    [Fact]
    public void MusicToggleSavesSwapsTheIconAndStopsAndPlaysTheMusic()
    {
        Play.Start();
        // Play.Start clears all saved values, so with no Music flag the background music is
        // playing.
        AudioSource music = ManagerSound.Instance.Backgound;
        Assert.True(music.isPlaying);
        Play.Do("click Music");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("MusicOff", Play.Get<Image>("Music").sprite.name);
        Assert.False(music.isPlaying);
        // The off state and its icon carry over to the map screen, which has its own Music button.
        Play.Do("click Start", "click Continue");
        Assert.Equal("MusicOff", Play.Get<Image>("Music").sprite.name);
        Assert.False(music.isPlaying);
        // Toggling from the map screen writes 1 and restarts the same AudioSource.
        Play.Do("click Music");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal("MusicOn", Play.Get<Image>("Music").sprite.name);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ManagerSoundStartsTheMusicByTheSavedFlag()
    {
        // A Music flag of 0 saved before start keeps the music off and shows the off icon without
        // any click.
        Play.Start(("Music", 0));
        Assert.False(ManagerSound.Instance.Backgound.isPlaying);
        Assert.Equal("MusicOff", Play.Get<Image>("Music").sprite.name);
    }

    [Fact]
    public void SoundToggleSavesSwapsTheIconAndSilencesEffects()
    {
        Play.Start();
        Play.Do("click Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("SoundOff", Play.Get<Image>("Sound").sprite.name);
        // With Sound at 0, PlaySoundEffect prints no "[sound] jump" line, which is how a played
        // effect is detected here.
        ManagerSound.Instance.PlaySoundEffect(Sounds.Jump);
        Assert.DoesNotContain("[sound] jump", Play.Output.ToString());
        // The toggle is switched back on from the map screen, and effects print again.
        Play.Do("click Start", "click Continue", "click Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("SoundOn", Play.Get<Image>("Sound").sprite.name);
        ManagerSound.Instance.PlaySoundEffect(Sounds.Jump);
        Assert.Contains("[sound] jump", Play.Output.ToString());
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Play.Start();
        Play.Do("click MoreGames");
        // Only the store address prefix is checked, not the app id after it.
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=", Play.Output.ToString());
    }

    [Fact]
    public void MenuShowsTheBottomBanner()
    {
        Play.Start();
        // The banner request is detected only by the line it prints.
        Assert.Contains("[banner] SmartBanner at BOTTOM", Play.Output.ToString());
    }
}
