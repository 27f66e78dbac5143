/*
 * The sounds of the scene in which the items-in-bag game (G2InBag) runs: the voices its GameController,
 * Convayor and XRay1 play, in the saved language, and the scanner's and the bags' sounds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays clips from the inherited name-keyed sounds dictionary in three ways: on player, on
/// soundPlayer, or at a world point. Play and SoundPlay each replace the clip on their own source
/// and return its length, so a caller can wait that long. LoadVoices fills the voice keys from the
/// language folder it is given, and Loadsounds fills the fixed effect keys. ChangeLanguage empties
/// the dictionary and reloads it through LoadCountriesAndSounds.
/// </summary>
public class MiniGameWithBagsSoundAndMusicContainer : ASoundsHolder, ISoundInterface1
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
        // A name missing from the dictionary throws KeyNotFoundException. A name whose clip failed
        // to load puts a null clip here, so reading length then throws.
        player.clip = sounds[name];
        player.Play();
        return player.clip.length;
    }

    public void Play(string name, Vector3 place)
    {
        // PlayClipAtPoint makes its own temporary source at place, so these overloads leave player
        // and soundPlayer untouched and can overlap them.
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
        foreach (var voice in new[] { "KeepGoing", "LetSeeWhatInside", "DragItemOnScanner", "UseTheAsrrows", "TryOnceMore", "Excellent",
                     "Well Done", "AllThingsCollected", "AllThingsCollected2", "WaitingWonderfulHoliday" })
        {
            // Each key is also the file name under <prefix>/GamesWithBag, spaces included, as in
            // "Well Done".
            sounds.Add(voice, Resources.Load<AudioClip>(languagePrefix + "/GamesWithBag/" + voice));
        }
    }

    protected override void Loadsounds()
    {
        sounds.Add("OtherButton", Resources.Load<AudioClip>("sounds/GamesWithBag/other_button"));
        sounds.Add("ScanerOn", Resources.Load<AudioClip>("sounds/GamesWithBag/scaner_on"));
        sounds.Add("ScanerOff", Resources.Load<AudioClip>("sounds/GamesWithBag/scaner_off"));
        sounds.Add("ScanerList", Resources.Load<AudioClip>("sounds/GamesWithBag/scaner_list"));
        sounds.Add("Bag", Resources.Load<AudioClip>("sounds/GamesWithBag/bag"));
        sounds.Add("TapBag", Resources.Load<AudioClip>("sounds/GamesWithBag/tap_bag"));
        sounds.Add("WinScaner", Resources.Load<AudioClip>("sounds/GamesWithBag/win_scaner"));
        sounds.Add("Wrong", Resources.Load<AudioClip>("sounds/GamesWithBag/wrong"));
        sounds.Add("Right", Resources.Load<AudioClip>("sounds/GamesWithBag/right"));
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
        // Dictionary.Add throws on a key already present, so the old clips must go before any
        // reload that adds the same keys again.
        sounds.Clear();
        LoadCountriesAndSounds();
    }
}
