/*
 * Finds a clip by name under Resources: a voice in the current language's folder (Sounds/<language>),
 * or a common sound (Sounds/CommonSounds), the folders SoundEffectsController loads.
 */
using UnityEngine;

public static class LanguageAudio
{
	public static AudioClip GetSoundByName(string name, bool isVoice)
	{
		string folder = isVoice ? Languages.GetLanguageName() : "CommonSounds";
		return Resources.Load<AudioClip>("Sounds/" + folder + "/" + name);
	}
}
