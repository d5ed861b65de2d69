/*
 * Plays background music and sound effects from one object that survives scene changes. The first
 * instance becomes Instance and any later copy destroys itself. Effects play only when the "Sound"
 * preference is 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerSound : MonoBehaviour
{
    public static ManagerSound Instance;

    public List<AudioSource> Sources;
    public AudioSource Backgound;
    public AudioClip eat;
    public AudioClip eatKL;
    public AudioClip fire;
    public AudioClip hit;
    public AudioClip jump;

    private void Awake()
    {
        // A copy created by reloading a scene is removed so only one music source runs.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        // "Music" defaults to 1, so music plays unless it has been turned off.
        if (PlayerPrefs.GetInt("Music", 1) != 0)
        {
            Backgound.Play();
        }
        else
        {
            Backgound.Stop();
        }

        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    /// <summary>
    /// Sounds values without a case play nothing.
    /// </summary>
    public void PlaySoundEffect(Sounds sound)
    {
        if(PlayerPrefs.GetInt("Sound", 1) != 1)
        {
            return;
        }
        switch (sound)
        {
            case Sounds.Fruit:
                Play(eat);
                break;
            case Sounds.Dinosaurs:
                Play(eatKL);
                break;
            case Sounds.Atk:
                Play(fire);
                break;
            case Sounds.Hit:
                Play(hit);
                break;
            case Sounds.Jump:
                Play(jump);
                break;
        }
    }

    /// <summary>
    /// Plays on the first idle source in Sources, setting each checked source to half volume. When
    /// all of them are busy, a new AudioSource is added and kept, so the pool grows to the largest
    /// number of overlapping effects.
    /// </summary>
    void Play(AudioClip clip)
    {
        foreach (AudioSource source in Sources)
        {
            source.volume = 0.5f;
            if (!source.isPlaying)
            {
                source.clip = clip;
                source.Play();
                return;
            }
        }
        AudioSource temp = gameObject.AddComponent<AudioSource>();
        temp.clip = clip;
        temp.volume = 0.5f;
        temp.Play();
        Sources.Add(temp);
    }
}
