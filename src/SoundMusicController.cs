/*
 * Plays background music on this object's AudioSource. Clips whose names contain "music" are
 * collected once into a static list shared by every instance. Each frame, while music is enabled,
 * a new random clip starts whenever the previous one has stopped; disabling music stops it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Скрипт для воспроизведения музыки
/// </summary>
public class SoundMusicController : MonoBehaviour
{
	private AudioSource audioSource;
	
	public static List<AudioClip> list_font_music = new List<AudioClip>();		// список фоновой музыки
	
	private void Awake()
	{
		if (list_font_music.Count == 0) 
		{
			AudioClip[] allsounds = Resources.LoadAll<AudioClip> ("Sounds/");
			foreach (AudioClip clip in allsounds) {
				if (clip.name.Contains ("music")) {
					list_font_music.Add (clip);
				}
			}
		}
	}

	private void Start()
	{
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = 0.4f;
	}

	private void Update()
	{
		if (GameSettings.IsMusicEnabled()) 
		{
			if (!audioSource.isPlaying) 
			{
				audioSource.clip = list_font_music[UnityEngine.Random.Range(0, list_font_music.Count)];
				audioSource.Play();
			}
		} else 
		{
			audioSource.Stop();
		}
	}
}
