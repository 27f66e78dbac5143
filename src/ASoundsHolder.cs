/*
 * Base of the per-scene sound containers: holds the voice player (VoiceObjectCreator) and the sound
 * player (SoundSourceCreator), the clips by key and the current language. A new container loads
 * the voices of the saved language and its sounds; LoadCountriesAndSounds loads them again after
 * the language changes.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ASoundsHolder
{
	protected AudioSource player;
	protected AudioSource soundPlayer;
	protected Dictionary<string, AudioClip> sounds;
	protected LanguageValue currentLanguage;

	protected ASoundsHolder()
	{
		player = VoiceObjectCreator.VoiseSource;
		soundPlayer = SoundSourceCreator.SoundSource;
		sounds = new Dictionary<string, AudioClip>();
		currentLanguage = PlayerSettings.Instance.GetLanguage();
		LoadCountriesAndSounds();
	}

	protected abstract void LoadVoices(string languagePrefix);
	protected abstract void Loadsounds();

	protected void LoadCountriesAndSounds()
	{
		LoadVoices(GetLanguagePrefix());
		Loadsounds();
	}

	// The folder of the language's voices under Resources.
	private string GetLanguagePrefix()
	{
		switch ((Languages.Language)(int)(SystemLanguage)currentLanguage)
		{
			case Languages.Language.Russian:
			case Languages.Language.Ukrainian:
			case Languages.Language.Belarusian:
				return "RUS";
			case Languages.Language.Portuguese:
				return "PORT";
			case Languages.Language.Spanish:
				return "SP";
			case Languages.Language.Arabic:
				return "AR";
			case Languages.Language.French:
				return "FR";
			case Languages.Language.Italian:
				return "IT";
			case Languages.Language.German:
				return "DE";
			case Languages.Language.Polish:
				return "PL";
			case Languages.Language.Chinese:
				return "CN";
			default:
				return "ENG";
		}
	}

	// The language as the containers take it (Languages.Language) and give it (SystemLanguage).
	protected struct LanguageValue
	{
		private int value;

		public static implicit operator LanguageValue(Languages.Language language)
		{
			return new LanguageValue { value = (int)language };
		}

		public static implicit operator SystemLanguage(LanguageValue language)
		{
			return (SystemLanguage)language.value;
		}
	}
}
