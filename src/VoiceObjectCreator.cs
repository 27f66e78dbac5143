/*
 * Keeps one static AudioSource for voices on a GameObject that survives scene loads; ClearContent
 * destroys that object and nulls the reference.
 */
using UnityEngine;

public static class VoiceObjectCreator
{
    private static AudioSource voiceSource;
    public static AudioSource VoiseSource
    {
        get
        {
            return voiceSource;
        }
    }
    /// <summary>
    /// Each call builds a new object and overwrites the stored reference.
    /// </summary>
    public static void CreateVoiceSource()
    {
        GameObject soundObject = new GameObject("VoiceSourceObject");
        Object.DontDestroyOnLoad(soundObject);
        voiceSource = soundObject.AddComponent<AudioSource>();
    }
	public static void ClearContent()
	{
        if (voiceSource != null)
        {
            Object.Destroy(voiceSource.gameObject);
        }
        voiceSource = null;
	}
}
