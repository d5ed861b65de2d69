/*
 * Shows the level map. On enable it applies the sound and music settings, reads the saved level,
 * shows the unlocked level markers and tweens the player marker to the current level. The player
 * starts on the previous level's marker, so the move shows progress: at level 3 it starts on index
 * 1 and moves to index 2. From level 5 the scroll view jumps to the start marker, and after the
 * move it scrolls toward the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MapLvController : MonoBehaviour
{
    public List<Image> LstLevel;
    public GameObject Player;
    public ScrollRect Scroll;
    /// <summary>
    /// Saved level, counted from 1, so marker index is _level - 1.
    /// </summary>
    int _level;
    public Sprite SoundOn, SoundOff, MusicOn, MusicOff;
    private bool _music, _sound;
    public Image sound, music;

    private void OnEnable()
    {
        
        // Needs ManagerSound.Instance to exist already, because SetSound starts or stops its
        // music.
        SetSound();
        _level = PlayerPrefs.GetInt("level", 1);
        LockLevel();
        if (_level == 1)
        {
            Player.transform.position = LstLevel[_level - 1].gameObject.transform.position;
        }
        else if (_level > 1 && _level < 5)
        {
            // Needs the saved level to be at most LstLevel.Count, or the index is out of range.
            Player.transform.position = LstLevel[_level - 2].gameObject.transform.position;
        }
        else if (_level >= 5)
        {
            Player.transform.position = LstLevel[_level - 2].gameObject.transform.position;
            // A max step of 1 covers the whole 0 to 1 normalized range, so this sets the position
            // directly to the marker's x divided by 3548.
            Scroll.horizontalNormalizedPosition = Mathf.MoveTowards(Scroll.horizontalNormalizedPosition,
            LstLevel[_level - 2].gameObject.GetComponent<RectTransform>().anchoredPosition.x / 3548, 1);
        }
        PlayerMove(_level); 
    }

    public void SetSound()
    {
        if (PlayerPrefs.GetInt("Sound", 1) != 0)
        {
            _sound = true;
            sound.sprite = SoundOn;
        }
        else
        {
            _sound = false;
            sound.sprite = SoundOff;
        }
        // Applies the saved music setting straight away, since this screen has music and sound
        // buttons of its own.
        if (PlayerPrefs.GetInt("Music", 1) != 0)
        {
            _music = true;
            music.sprite = MusicOn;
            ManagerSound.Instance.Backgound.Play();
        }
        else
        {
            _music = false;
            music.sprite = MusicOff;
            ManagerSound.Instance.Backgound.Stop();
        }
    }    
    /// <summary>
    /// Each toggle saves the new setting so ManagerSound and later scenes read the same value.
    /// </summary>
    public void BtnMusicOnClick()
    {
        if (_music)
        {
            _music = false;
            PlayerPrefs.SetInt("Music", 0);
            music.sprite = MusicOff;
            ManagerSound.Instance.Backgound.Stop();
        }
        else
        {
            _music = true;
            PlayerPrefs.SetInt("Music", 1);
            music.sprite = MusicOn;
            ManagerSound.Instance.Backgound.Play();
        }
    }    
    public void BtnSoundOnClick()
    {
        if (_sound)
        {
            _sound = false;
            PlayerPrefs.SetInt("Sound", 0);
            sound.sprite = SoundOff;
        }
        else
        {
            _sound = true;
            PlayerPrefs.SetInt("Sound", 1);
            sound.sprite = SoundOn;
        }
    }

    private void ScrollMove()
    {
        // Target scroll position is the current marker's anchored x divided by 2800.
        StartCoroutine(ScrollToTarget(LstLevel[_level - 1].gameObject.GetComponent<RectTransform>().anchoredPosition.x / 2800));
    }

    IEnumerator ScrollToTarget(float delta)
    {
        while (true)
        {
            // Moves at most Time.deltaTime / 5 per step; the loop ends once within 0.1 of the
            // target.
            Scroll.horizontalNormalizedPosition = Mathf.MoveTowards(Scroll.horizontalNormalizedPosition, delta, Time.deltaTime / 5);
            if (Mathf.Abs(Scroll.horizontalNormalizedPosition - delta) < 0.1f)
            {
                StopCoroutine("ScrollToTarget");
                yield break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    public void PlayerMove(int lv)
    {
        // The 2-second linear tween ends by setting _level and re-running LockLevel.
        Player.transform.DOMove(LstLevel[lv - 1].gameObject.transform.position, 2).SetEase(Ease.Linear).OnComplete(() =>
        {
            _level = lv;
            LockLevel();
            if (_level > 4)
            {
                ScrollMove();
            }
        });
    }

    public void BtnPlayOnClick()
    {
        SceneManager.LoadScene("Shop");
    }

    public void BtnBackOnClick()
    {
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Shows markers with index below _level and hides the rest; at level 3, indices 0 to 2 are
    /// visible.
    /// </summary>
    private void LockLevel()
    {
        for (int i = 0; i < LstLevel.Count; i++)
        {
            if (i < _level)
            {
                LstLevel[i].gameObject.SetActive(true);
            }
            else
            {
                LstLevel[i].gameObject.SetActive(false);
            }
        }
    }
}
