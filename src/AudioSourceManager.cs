/*
 * Keeps a sound source and a looping music source on one object that DontDestroyOnLoad carries
 * across scene loads, created once by the static instance; both play clips loaded from Resources
 * by the name given.
 */
using UnityEngine;

/// <summary>
/// Plays the button sounds and the background music. Clips are found by name.
/// </summary>
public class AudioSourceManager
{
    public static AudioSourceManager Instance = new AudioSourceManager();

    public AudioSource soundSource;
    public AudioSource musicSource;

    public AudioSourceManager()
    {
        GameObject sources = new GameObject("AudioSourceManager");
        Object.DontDestroyOnLoad(sources);
        soundSource = sources.AddComponent<AudioSource>();
        musicSource = sources.AddComponent<AudioSource>();
        musicSource.loop = true;
    }

    public void PlayButtonSound(string name)
    {
        soundSource.PlayOneShot(Resources.Load<AudioClip>(name));
    }

    public void PlayBackGroundMusic(string name)
    {
        musicSource.clip = Resources.Load<AudioClip>(name);
        musicSource.Play();
    }
}
