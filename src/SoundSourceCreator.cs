/*
 * Keeps one static AudioSource on a GameObject that survives scene loads; ClearContent destroys
 * that object when present and always nulls the field.
 */
using UnityEngine;

public static class SoundSourceCreator
{  
	private static AudioSource soundSource;
	public static AudioSource SoundSource
	{
		get
		{
			return soundSource;
		}
	}	
	public static void CreateSoundSource()
	{
		GameObject soundObject = new GameObject("SoundSourceObject");
		Object.DontDestroyOnLoad(soundObject);
		soundSource = soundObject.AddComponent<AudioSource>();
	}
	public static void ClearContent()
	{
		if (soundSource != null)
		{
			Object.Destroy(soundSource.gameObject);
		}
		soundSource = null;
	}	
}
