/*
 * One playing clip on an object of its own, made by PlaySound. It reports its start, its end
 * (complete_action) and its removal (destroy_action, with whether the clip ran to its end); the
 * object is removed when the clip ends.
 */
using UnityEngine;

public class SoundTrack : MonoBehaviour
{
	public event ProcessingSound start_action;
	public event CompleteSound complete_action;
	public event DestroySound destroy_action;

	public AudioSource AudioSrc { get; private set; }

	private bool atEndOfSound;
	private bool destroyed;

	public static SoundTrack PlaySound(AudioClip clip, float volume, float pitch)
	{
		GameObject trackObject = new GameObject("SoundTrack " + (clip != null ? clip.name : ""));
		SoundTrack track = trackObject.AddComponent<SoundTrack>();
		track.AudioSrc = trackObject.AddComponent<AudioSource>();
		track.AudioSrc.clip = clip;
		track.AudioSrc.volume = volume;
		track.AudioSrc.Play();
		return track;
	}

	public void setTimePosition(float time)
	{
		AudioSrc.time = time;
	}

	private void Start()
	{
		if (start_action != null)
			start_action(this);
	}

	private void Update()
	{
		if (!atEndOfSound && !AudioSrc.isPlaying)
		{
			atEndOfSound = true;
			if (complete_action != null)
				complete_action(this, 0f);
			Destroy(gameObject);
		}
	}

	private void OnDestroy()
	{
		if (destroyed)
			return;
		destroyed = true;
		if (destroy_action != null)
			destroy_action(this, atEndOfSound, 0f, AudioSrc != null ? AudioSrc.clip : null);
	}
}
