/*
 * Holds the DestanationFlyMap scene's clips in a name-keyed table from ASoundsHolder and plays
 * them through two AudioSources: Play uses the voice player and SoundPlay the effects player, and
 * each returns the clip length in seconds. Loadsounds registers only the CameraZoom effect.
 */
using FenveFen;
using System.Collections.Generic;
using UnityEngine;

public class DestanationFlyMapSoundAndMusicContainer :  ASoundsHolder,ISoundInterface1
{
    public AudioSource Player
    {
        get
        {
            return player;
        }
    }

    public AudioSource SoundPlayer
    {
        get
        {
            return soundPlayer;
        }
    }

    public float Play(string name)
    {
        // A name that was never loaded throws KeyNotFoundException. Setting a new clip replaces
        // whatever this source was playing.
        player.clip = sounds[name];
        player.Play();
        return player.clip.length;
    }

    public void Play(string name, Vector3 place)
    {
        // Unity plays this on a temporary source at the given point, so the volumes set on Player
        // and SoundPlayer do not apply.
        AudioSource.PlayClipAtPoint(sounds[name], place);
    }

    public void Play(string name, Vector3 place, float volume)
    {
        AudioSource.PlayClipAtPoint(sounds[name], place, volume);
    }

    public float GetLenthOfAudioFile(string name)
    {
        return sounds[name].length;
    }

    public bool IsPlaying()
    {
        return player.isPlaying;
    }

    protected override void LoadVoices(string languagePrefix)
    {
        
    }

    protected override void Loadsounds()
    {
        sounds.Add("CameraZoom", Resources.Load<AudioClip>("sounds/camera_zoom"));
    }

    public Dictionary<string, AudioClip> GetSounds()
    {
        return sounds;
    }

    public SystemLanguage GetCurrentLanguage()
    {
        return currentLanguage;
    }

    public float SoundPlay(string name)
    {
        soundPlayer.clip = sounds[name];
        soundPlayer.Play();
        return soundPlayer.clip.length;
    }

    public bool IsSoundPlaying()
    {
        return soundPlayer.isPlaying;
    }

    public void ChangeLanguage(Languages.Language language)
    {
        currentLanguage = language;
        // Clearing first matters if the reload adds the same keys again, since Dictionary.Add
        // throws on a repeat.
        sounds.Clear();
        LoadCountriesAndSounds();
    }
}
