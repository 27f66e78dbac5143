/*
 * Holds the X-ray scene's clips in the inherited sounds dictionary and plays them by key.
 * LoadVoices first turns the language prefix into a short postfix, then loads spoken lines from
 * the prefix folder, including one clip per item whose file name also ends in that postfix.
 * Loadsounds adds effects with fixed paths. Callers play a key on player or soundPlayer and get
 * the clip length back for timing, or fire one-shot clips at a world position. ChangeLanguage
 * empties the dictionary and reloads it.
 */
using UnityEngine;
using System.Collections.Generic;
using static Languages;

/// <summary>
/// Содержит в себе все звуки и музыку для игры
/// </summary>

public class XRaySoundAndMusicContainer : ASoundsHolder,ISoundInterface1
{
    /// <summary>
    /// Set only by SetLanguagePostfix and read by the item-name paths in LoadVoices. It starts null
    /// and keeps its last value when a prefix matches none of the known ones. A null postfix
    /// concatenates as an empty string, so the path would end in " - ".
    /// </summary>
    private string languagePostfix;
	/// <summary>
	/// Exposes the source that Play(string) drives, so callers can stop it or change its settings.
	/// </summary>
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

	/// <summary>
	/// Assigns the keyed clip to player and starts it, cutting off whatever was playing, then
	/// returns the clip length in seconds. An unknown key throws KeyNotFoundException. A clip
	/// Resources.Load could not find is stored as null, and reading length then throws.
	/// </summary>
	public float Play(string name)
	{
		player.clip = sounds[name];
		player.Play();

		return player.clip.length;
	}

	/// <summary>
	/// PlayClipAtPoint builds a temporary source at place and removes it when the clip ends, so
	/// several of these can overlap, unlike player and soundPlayer.
	/// </summary>
	public void Play(string name, Vector3 place)
	{
		AudioSource.PlayClipAtPoint(sounds[name], place);
	}

	/// <summary>
	/// Same as above, with volume applied to the temporary source on a 0 to 1 scale.
	/// </summary>
	public void Play(string name, Vector3 place, float volume)
	{
		AudioSource.PlayClipAtPoint(sounds[name], place, volume);
	}

	/// <summary>
	/// Reads a clip's length without playing it, with the same key rules as Play.
	/// </summary>
	public float GetLenthOfAudioFile(string name)
	{
		return sounds[name].length;
	}

	/// <summary>
	/// Reports player's state; IsSoundPlaying does the same for soundPlayer.
	/// </summary>
	public bool IsPlaying()
	{
		return player.isPlaying;
	}

	/// <summary>
	/// Adds 60 entries, all read from the prefix folder. Keys must match exactly what callers pass
	/// to Play. Each entry goes through Dictionary.Add, so a key repeated here, or a second load
	/// without a Clear, throws ArgumentException.
	/// </summary>
	protected override void LoadVoices(string languagePrefix)
	{
        // Must run before the item-name lines below, since they append languagePostfix; on a fresh
        // instance the postfix would otherwise still be null.
        SetLanguagePostfix(languagePrefix);
		sounds.Add("BeReadyToGetCustomscontrol", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-1"));
		sounds.Add("EverythingAllRightHere", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-2"));
		sounds.Add("LuggageSeemsToBeSuspicious", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-3"));
		sounds.Add("PirateSwordInHere", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-4"));
		sounds.Add("IsItGun", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-6"));
		sounds.Add("RealPirateHere", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-7"));
		sounds.Add("BottleOfWater", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-9"));
		sounds.Add("YouCanHaveWaterOnPlane", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-10"));
		sounds.Add("WhatIsIt", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-12"));
		sounds.Add("ItCantFlyWithYou", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-13"));
		sounds.Add("WithMe", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-14"));
		sounds.Add("ItCanLiveWithMe", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-15"));
        sounds.Add("AllRight", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-5"));
        sounds.Add("EverythingAllRightLaught", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-8"));
        sounds.Add("CustomControlIsDone", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/co-18"));
        sounds.Add("LetUnpackOurThings", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-19"));
        sounds.Add("saberOfPirat", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-21"));
        sounds.Add("pistole", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-22"));
        sounds.Add("bottleThree", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-23"));
        sounds.Add("lizard", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-24"));
        sounds.Add("parrot", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-25"));
        // Start of 26 item-name clips whose file names repeat the postfix. With prefix FR the
        // first path is FR/XRayNew/pp - alarm clock - fr. Keys differ from file names in places,
        // such as markers loading the coloring pens clip.
        sounds.Add("alarmСlock", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - alarm clock - " + languagePostfix));
        sounds.Add("ball", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - ball - " + languagePostfix));
        sounds.Add("bear", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - bear - " + languagePostfix));
        sounds.Add("binoculars", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - binoculars - " + languagePostfix));
        sounds.Add("camera", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - camera - " + languagePostfix));
        sounds.Add("markers", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - coloring pens - " + languagePostfix));
        sounds.Add("dress", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - dress - " + languagePostfix));
        sounds.Add("hat", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - hat - " + languagePostfix));
        sounds.Add("laptop", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - laptop - " + languagePostfix));
        sounds.Add("necklace", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - necklace - " + languagePostfix));
        sounds.Add("newspaper", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - newspaper - " + languagePostfix));
        sounds.Add("notebook", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - notebook - " + languagePostfix));
        sounds.Add("panama", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - panama - " + languagePostfix));
        sounds.Add("passports", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - passports - " + languagePostfix));
        sounds.Add("phone", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - phone - " + languagePostfix));
        sounds.Add("rubberRing", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - rubber ring - " + languagePostfix));
        sounds.Add("ship", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - ship - " + languagePostfix));
        sounds.Add("shoes", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - shoes - " + languagePostfix));
        sounds.Add("shorts", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - shorts - " + languagePostfix));
        sounds.Add("shovel", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - shovel - " + languagePostfix));
        sounds.Add("suit", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - suit - " + languagePostfix));
        sounds.Add("sunglasses", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - sunglasses - " + languagePostfix));
        sounds.Add("swimsuit", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - swimsuit - " + languagePostfix));
        sounds.Add("towel", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - towel - " + languagePostfix));
        sounds.Add("toyСar", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - toy car - " + languagePostfix));
        sounds.Add("umbrella", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/pp - umbrella - " + languagePostfix));
        // From here the prefix-folder lines resume without the postfix.
        sounds.Add("OurSwordIsnotReal", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-26"));
        sounds.Add("JiIsAPirate", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-27"));
        sounds.Add("AlmostReal", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-28"));
        sounds.Add("YesOfficer", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-29"));
        sounds.Add("SorryOfficer", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-30"));
        sounds.Add("IDrinkItHere", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-31"));
        sounds.Add("ThisIs", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-20"));
        sounds.Add("WhatAPity", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-34"));
        sounds.Add("WeBringItBack", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-35"));
        sounds.Add("WouldYouLikeToLiveWithOfficer", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-36"));
        sounds.Add("OurPetLikesYou", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-37"));
        sounds.Add("ThankYouUncleOfficer", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-38"));
        sounds.Add("StartPhraseProfession", Resources.Load<AudioClip>(languagePrefix + "/XRayNew/hp-9"));
    }
    /// <summary>
    /// Maps ten known prefixes to lowercase codes, mostly the prefix's first two letters: ENG gives
    /// en and CN gives cn, while PORT gives pt. The checks are separate ifs on distinct strings, so
    /// at most one matches, and any other prefix leaves languagePostfix unchanged.
    /// </summary>
    private void SetLanguagePostfix(string languagePrefix)
    {
        if (languagePrefix == "ENG")
            languagePostfix = "en";
        if (languagePrefix == "PORT")
            languagePostfix = "pt";
        if (languagePrefix == "RUS")
            languagePostfix = "ru";
        if (languagePrefix == "SP")
            languagePostfix = "sp";
        if (languagePrefix == "AR")
            languagePostfix = "ar";
        if (languagePrefix == "FR")
            languagePostfix = "fr";
        if (languagePrefix == "IT")
            languagePostfix = "it";
        if (languagePrefix == "DE")
            languagePostfix = "de";
        if (languagePrefix == "PL")
            languagePostfix = "pl";
        if (languagePrefix == "CN")
            languagePostfix = "cn";
    }
    /// <summary>
    /// Effects with fixed paths and no language prefix, nine entries in all.
    /// </summary>
    protected override void Loadsounds()
	{
        sounds.Add("OtherButton", Resources.Load<AudioClip>("sounds/GamesWithBag/other_button"));
		sounds.Add("ScanerOn", Resources.Load<AudioClip>("sounds/GamesWithBag/scaner_on"));
		sounds.Add("Bag", Resources.Load<AudioClip>("sounds/GamesWithBag/bag"));
		sounds.Add("WinScaner", Resources.Load<AudioClip>("sounds/GamesWithBag/win_scaner"));
		sounds.Add("TapBag", Resources.Load<AudioClip>("sounds/GamesWithBag/tap_bag"));
		sounds.Add("Wrong", Resources.Load<AudioClip>("sounds/GamesWithBag/wrong"));
		sounds.Add("Right", Resources.Load<AudioClip>("sounds/GamesWithBag/right"));
        sounds.Add("ScanerList", Resources.Load<AudioClip>("sounds/GamesWithBag/scaner_list"));
        sounds.Add("Alarm", Resources.Load<AudioClip>("sounds/XRayNew/alarm"));
	}

	/// <summary>
	/// Hands out the live dictionary, not a copy, so a caller's additions or removals affect later
	/// Play calls.
	/// </summary>
	public Dictionary<string,AudioClip> GetSounds()
	{
		return sounds;
	}

	public SystemLanguage GetCurrentLanguage()
	{
		return this.currentLanguage;
	}
	/// <summary>
	/// A second source, so an effect and a player clip can sound together. It replaces the clip and
	/// returns its length the same way Play does.
	/// </summary>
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
	/// <summary>
	/// Stores the new language, then empties the dictionary before reloading it. The loaders use
	/// Dictionary.Add, which throws on a key already present, so without the Clear a second load
	/// would fail.
	/// </summary>
	public void ChangeLanguage(Language language)
	{
		currentLanguage = language;
        sounds.Clear();
        LoadCountriesAndSounds();
    }
}
