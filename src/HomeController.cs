/*
 * Drives the title menu. Start hides itself and reveals New Game and Continue, and Home reverses
 * that. Continue loads the Map scene with the progress already in PlayerPrefs, while New Game
 * first overwrites the progress keys. The Sound and Music toggles keep a local flag, the button
 * sprite and a PlayerPrefs int (1 on, 0 off, missing counts as on) in step, but only Music also
 * starts or stops the shared background track. Each enable starts a coroutine that shows a bottom
 * banner once one is available.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class HomeController : MonoBehaviour
{
    public Button BtnStart, BtnNewgame, BtnContinue;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public Sprite MusicOn;
    public Sprite MusicOff;
    bool _music, _sound;
    public Image BtnSound, BtnMusic;

    void Awake() { }

    private void OnEnable()
    {
        StartCoroutine(WaitShowBanner());
    }

    /// <summary>
    /// Suspends frame by frame until a banner reports available, and enabling the object again
    /// starts another wait.
    /// </summary>
    IEnumerator WaitShowBanner()
    {
        yield return new WaitUntil(() => Advertisements.Instance.IsBannerAvailable());
        if (Advertisements.Instance.IsBannerAvailable())
        {
            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.SmartBanner);
        }
    }

    private void Start()
    {
        BtnStart.gameObject.SetActive(true);
        // Any nonzero stored value counts as on, and a missing key defaults to 1, so a first
        // launch has sound enabled.
        if (PlayerPrefs.GetInt("Sound", 1) != 0)
        {
            _sound = true;
            BtnSound.sprite = SoundOn;
        }
        else
        {
            _sound = false;
            BtnSound.sprite = SoundOff;
        }
        // The saved music choice is applied to the background source here, so the menu plays or
        // stays silent before any toggle.
        if (PlayerPrefs.GetInt("Music", 1) != 0)
        {
            _music = true;
            BtnMusic.sprite = MusicOn;
            ManagerSound.Instance.Backgound.Play();
        }
        else
        {
            _music = false;
            BtnMusic.sprite = MusicOff;
            ManagerSound.Instance.Backgound.Stop();
        }

    }

    public void BtnStartOnClick()
    {
        BtnStart.gameObject.SetActive(false);
        BtnNewgame.gameObject.SetActive(true);
        BtnContinue.gameObject.SetActive(true);
    }

    public void Home()
    {
        BtnStart.gameObject.SetActive(true);
        BtnNewgame.gameObject.SetActive(false);
        BtnContinue.gameObject.SetActive(false);
    }

    public void BtnContinueOnClick()
    {
        SceneManager.LoadScene("Map");
    }
    void Result()
    {
        SceneManager.LoadScene("Map");
    }

    public void BtnNewgameOnClick()
    {
        // Three hearts, zero score, level 1 and none of any item; ItemManager picks its demo
        // sprite with level minus 1, so level must stay at 1 or more.
        PlayerPrefs.SetInt("heart", 3);
        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("NumRiu", 0);
        PlayerPrefs.SetInt("NumBoomerang", 0);
        PlayerPrefs.SetInt("NumNormalDinosaurs", 0);
        PlayerPrefs.SetInt("NumFireDinosaurs", 0);
        PlayerPrefs.SetInt("NumSandDinosaurs", 0);
        SceneManager.LoadScene("Map");


    }

    public void BtnMusicOnClick()
    {
        if (_music)
        {
            _music = false;
            PlayerPrefs.SetInt("Music", 0);
            BtnMusic.sprite = MusicOff;
            ManagerSound.Instance.Backgound.Stop();
        }
        else
        {
            _music = true;
            PlayerPrefs.SetInt("Music", 1);
            BtnMusic.sprite = MusicOn;
            ManagerSound.Instance.Backgound.Play();
        }
    }

    /// <summary>
    /// Only the flag, the sprite and the saved int change; no audio source is touched here.
    /// </summary>
    public void BtnSoundOnClick()
    {
        if (_sound)
        {
            _sound = false;
            PlayerPrefs.SetInt("Sound", 0);
            BtnSound.sprite = SoundOff;
        }
        else
        {
            _sound = true;
            PlayerPrefs.SetInt("Sound", 1);
            BtnSound.sprite = SoundOn;
        }
    }

    public void BtnMoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.game.classic.adventure3");
    }

}
