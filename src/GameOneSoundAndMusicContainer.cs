/*
 * Builds the clip table for the Game1 scene: LoadVoices adds spoken phrases whose file names
 * depend on the language, and Loadsounds adds four effects that do not. Voice lines play on Player
 * and effects on SoundPlayer, and each call returns the clip length in seconds so callers can time
 * what follows. LoadVoices must set languagePostfix before it builds any path.
 */
using FenveFen;
using System.Collections.Generic;
using UnityEngine;

public class GameOneSoundAndMusicContainer : ASoundsHolder, ISoundInterface1
{
    /// <summary>
    /// A short code appended to voice file names. SetLanguagePostfix sets it from the folder
    /// prefix, and it is kept between calls.
    /// </summary>
    private string languagePostfix;
    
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
        player.clip = sounds[name];
        player.Play();
        return player.clip.length;
    }

    public void Play(string name, Vector3 place)
    {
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
        SetLanguagePostfix(languagePrefix);
        // This path uses only the prefix folder, with no postfix; for ENG it is ENG/Game1/hp-15.
        sounds.Add("NowCheck", Resources.Load<AudioClip>(languagePrefix + "/Game1/hp-15"));
        // With prefix ENG the postfix is en, so this loads ENG/Game1/pp - _ any _ - en.
        sounds.Add("Any", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ any _ - " + languagePostfix));
        sounds.Add("BagsOnTheTrack",Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ bags on the conveyor belt - " + languagePostfix)); 
        sounds.Add("Red", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ red _ - " + languagePostfix));
        sounds.Add("Yellow", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ yellow _ - " + languagePostfix));
        sounds.Add("Blue", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ blue _ - " + languagePostfix));
        sounds.Add("Green", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _ green _ - " + languagePostfix));
        // Keys 1 to 4 are digit strings, so callers look them up with the number as text, for
        // example Play("3").
        sounds.Add("1", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - 1_ - " + languagePostfix));
        sounds.Add("2", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - 2_ - " + languagePostfix));
        sounds.Add("TwoAnotherVar", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - _2_ - " + languagePostfix));
        sounds.Add("3", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - 3_ - " + languagePostfix));
        sounds.Add("4", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - 4_ - " + languagePostfix));
        sounds.Add("Ahoy",Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - Ahoy - " + languagePostfix)); 
        sounds.Add("Hooray", Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - Hooray - " + languagePostfix));
        sounds.Add("NotRight",Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - Not right - " + languagePostfix));
        sounds.Add("PutOn",Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - Put on_ - " + languagePostfix));
        sounds.Add("TryOnceMore",Resources.Load<AudioClip>(languagePrefix + "/Game1/pp - Try once more - " + languagePostfix));
        sounds.Add("startPhrase",Resources.Load<AudioClip>(languagePrefix + "/Game1/hp-8_ - " + languagePostfix));
    }

    /// <summary>
    /// Two-letter prefixes map to their lower-case form, while ENG, PORT and RUS become en, pt and
    /// ru. A prefix that matches none of these leaves the previous postfix in place. On the first
    /// call that value is null, which joins as empty text, so an unknown prefix XX would give
    /// XX/Game1/pp - Ahoy - .
    /// </summary>
    private void SetLanguagePostfix(string languagePrefix)
    {
        if (languagePrefix == "ENG")
        {
            languagePostfix = "en";
        }
        if (languagePrefix == "PORT")
        {
            languagePostfix = "pt";
        }
        if (languagePrefix == "RUS")
        {
            languagePostfix = "ru";
        }
        if (languagePrefix == "SP")
        {
            languagePostfix = "sp";
        }
        if (languagePrefix == "AR")
        {
            languagePostfix = "ar";
        }
        if (languagePrefix == "FR")
        {
            languagePostfix = "fr";
        }
        if (languagePrefix == "IT")
        {
            languagePostfix = "it";
        }
        if (languagePrefix == "DE")
        {
            languagePostfix = "de";
        }
        if (languagePrefix == "PL")
        {
            languagePostfix = "pl";
        }
        if (languagePrefix == "CN")
        {
            languagePostfix = "cn";
        }
    }

    protected override void Loadsounds()
    {
        // These keys differ from every voice key, which matters because both loaders add to the
        // same table and Add throws on a repeat.
        sounds.Add("OtherButton", Resources.Load<AudioClip>("sounds/GamesWithBag/other_button"));
        sounds.Add("Bag", Resources.Load<AudioClip>("sounds/GamesWithBag/bag"));
        sounds.Add("TapBag", Resources.Load<AudioClip>("sounds/GamesWithBag/tap_bag"));
        sounds.Add("WinBaggage", Resources.Load<AudioClip>("sounds/GamesWithBag/win_baggage"));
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
        // Plays on the effects source, which is separate from Player, so an effect does not cut
        // off a phrase in progress.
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
        // The voice paths depend on the language, so the old clips are dropped before the reload;
        // otherwise adding the same keys again would throw.
        sounds.Clear();
        LoadCountriesAndSounds();
    }
}
