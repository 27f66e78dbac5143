/*
 * Footsteps while the family walks: Play loops a sound through AudioController for a time, after
 * an optional delay, then stops it.
 */
using System.Collections;
using UnityEngine;

public class AudioStepsCrutch : MonoBehaviour
{
	public string StepsSound = "Steps";

	public void Play(float time)
	{
		Play(StepsSound, 0f, time);
	}

	public void Play(string sound, float delay, float time)
	{
		StartCoroutine(Playing(sound, delay, time));
	}

	private IEnumerator Playing(string sound, float delay, float time)
	{
		yield return new WaitForSeconds(delay);
		AudioController.PlaySound(sound, AudioController.StreamGroup.FX, 1f, true, 1f);
		yield return new WaitForSeconds(time);
		AudioController.StopSound(sound);
	}
}
