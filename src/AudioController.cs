/*
 * Plays the game's sound effects and its background music by clip name (clips from LanguageAudio:
 * the common sounds, else the current language's). Every sound gets a source of its own on one
 * object kept across scenes; the sounds follow GameSettings' sound switch and the sounds volume,
 * the music its music switch and the music volume.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	public enum StreamGroup
	{
		FX
	}

	private static GameObject holder;
	private static AudioSource music;
	private static readonly List<AudioSource> playing = new List<AudioSource>();
	private static readonly List<string> playingNames = new List<string>();
	private static bool paused;
	private static float soundsVolume = 1f;
	private static float musicVolume = 1f;

	private static GameObject Holder
	{
		get
		{
			if (holder == null)
			{
				holder = new GameObject("AudioController");
				Object.DontDestroyOnLoad(holder);
				playing.Clear();
				playingNames.Clear();
				music = null;
			}
			return holder;
		}
	}

	public static void PlaySound(string name, StreamGroup group = StreamGroup.FX, float volume = 1f, bool loop = false, float pitch = 1f)
	{
		if (!GameSettings.IsSoundsEnabled())
			return;
		AudioClip clip = GetClip(name);
		if (clip == null)
			return;
		DropEnded();
		AudioSource source = Holder.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = loop;
		source.volume = volume * soundsVolume;
		source.Play();
		playing.Add(source);
		playingNames.Add(name);
		if (!loop)
			Object.Destroy(source, clip.length);
	}

	public static void StopSound(string name)
	{
		for (int i = 0; i < playing.Count; i++)
		{
			if (playing[i] != null && playingNames[i] == name)
			{
				playing[i].Stop();
				Object.Destroy(playing[i]);
			}
		}
		DropEnded();
	}

	private static void DropEnded()
	{
		for (int i = playing.Count - 1; i >= 0; i--)
		{
			if (playing[i] == null || (!paused && !playing[i].isPlaying))
			{
				playing.RemoveAt(i);
				playingNames.RemoveAt(i);
			}
		}
	}

	// Plays a clip on the caller's own source; returns its length.
	public static float PlayStream(AudioSource source, AudioClip clip)
	{
		if (clip == null)
			return 0f;
		source.clip = clip;
		source.volume = GameSettings.IsSoundsEnabled() ? soundsVolume : 0f;
		source.Play();
		return clip.length;
	}

	public static void Pause(bool pause)
	{
		paused = pause;
		foreach (AudioSource source in playing)
		{
			if (source == null)
				continue;
			if (pause)
				source.Pause();
			else
				source.UnPause();
		}
	}

	public static void SetSoundsVolume(float volume)
	{
		soundsVolume = volume;
		foreach (AudioSource source in playing)
		{
			if (source != null)
				source.volume = volume;
		}
	}

	public static void PlayMusic(string name)
	{
		if (music == null)
			music = Holder.AddComponent<AudioSource>();
		music.clip = GetClip(name);
		music.loop = true;
		music.volume = GameSettings.IsMusicEnabled() ? musicVolume : 0f;
		music.Play();
	}

	public static void SetMusicVolume(float volume)
	{
		musicVolume = volume;
		if (music != null)
			music.volume = GameSettings.IsMusicEnabled() ? volume : 0f;
	}

	// The music switch was flipped: the music playing follows it.
	public static void MusicSwitched()
	{
		SetMusicVolume(musicVolume);
	}

	// Stops and drops every sound, and the music too unless soundsOnly.
	public static void Release(bool soundsOnly)
	{
		foreach (AudioSource source in playing)
		{
			if (source != null)
			{
				source.Stop();
				Object.Destroy(source);
			}
		}
		playing.Clear();
		playingNames.Clear();
		if (!soundsOnly && music != null)
			music.Stop();
	}

	private static AudioClip GetClip(string name)
	{
		AudioClip clip = LanguageAudio.GetSoundByName(name, false);
		return clip != null ? clip : LanguageAudio.GetSoundByName(name, true);
	}
}
