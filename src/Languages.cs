/*
 * The game's languages, numbered as Unity's SystemLanguage (the number kept in PlayerPrefs
 * "Language"), and the name of the chosen one, as the sound folders and the "strings" table
 * columns name it.
 */
using UnityEngine;

public static class Languages
{
	public enum Language
	{
		Arabic = SystemLanguage.Arabic,
		Belarusian = SystemLanguage.Belarusian,
		Chinese = SystemLanguage.Chinese,
		English = SystemLanguage.English,
		French = SystemLanguage.French,
		German = SystemLanguage.German,
		Italian = SystemLanguage.Italian,
		Polish = SystemLanguage.Polish,
		Portuguese = SystemLanguage.Portuguese,
		Russian = SystemLanguage.Russian,
		Spanish = SystemLanguage.Spanish,
		Ukrainian = SystemLanguage.Ukrainian
	}

	public static string GetLanguageName()
	{
		return ((SystemLanguage)GameSettings.GetCurrentLang()).ToString();
	}
}
