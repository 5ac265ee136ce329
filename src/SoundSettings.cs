/*
 * Holds the music and effect volumes, loads them from PlayerPrefs at start, and pushes them to the
 * AudioSource on each object tagged Music or SFX. The change handlers also save the new value.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour
{
    public float musicVolume; // Громкость музыки
    public float sfxVolume; // Громкость звуковых эффектов

    private void Start()
    {
        musicVolume = 0.7f;
        sfxVolume = 1f;
        // Saved values take priority, and 0.7 and 1 are used only when no key is stored.
        musicVolume = PlayerPrefs.GetFloat("MusicVolume", musicVolume);
        sfxVolume = PlayerPrefs.GetFloat("SFXVolume", sfxVolume);
        SetMusicVolume(musicVolume);
        SetSFXVolume(sfxVolume);
   }

    public void SetMusicVolume(float volume)
    {
        musicVolume = volume;
        // Only objects that are active at call time are found, so sources created later keep their
        // own volume until the next call.
        GameObject[] musicObjects = GameObject.FindGameObjectsWithTag("Music");
        foreach (GameObject obj in musicObjects)
        {
            // Each tagged object must carry an AudioSource.
            AudioSource source = obj.GetComponent<AudioSource>();
            source.volume = volume;
        }
    }

    public void SetSFXVolume(float volume)
    {
        sfxVolume = volume;
        GameObject[] sfxObjects = GameObject.FindGameObjectsWithTag("SFX");
        foreach (GameObject obj in sfxObjects)
        {
            AudioSource source = obj.GetComponent<AudioSource>();
            source.volume = volume;
        }
    }

    public void OnMusicVolumeChange(float newVolume)
    {
        SetMusicVolume(newVolume);
        PlayerPrefs.SetFloat("MusicVolume", newVolume);
    }

    public void OnSFXVolumeChange(float newVolume)
    {
        SetSFXVolume(newVolume);
        PlayerPrefs.SetFloat("SFXVolume", newVolume);
    }
}
