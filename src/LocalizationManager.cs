/*
 * Loads the strings CSV from Resources on the first lookup and builds a table keyed by string key,
 * then by language column name. Rows whose key is empty or wrapped in square brackets are skipped.
 * GetString returns the entry for Languages.GetLanguageName(), falls back to the English column
 * when that language is missing, and returns a placeholder for unknown keys. A missing resource
 * yields an empty table, so every lookup returns the placeholder.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{

	private const string KEY = "Keys";

	private static TextAsset strings;
	public static bool is_ready = false;
	public static Dictionary<string, Dictionary<string, string>> languages;

	public static void Init()
	{
		strings = Resources.Load("strings") as TextAsset;
		List<Dictionary<string, object>> lines = (strings == null) ? new List<Dictionary<string, object>>() : CSVReader.Read(strings);

		languages = new Dictionary<string, Dictionary<string, string>>();

		for (int i = 0; i < lines.Count; i++)
		{
			string key_name = lines[i][KEY].ToString().Trim();

			if (key_name.Length == 0 || (key_name[0] == '[' && key_name[key_name.Length - 1] == ']'))
				continue;

			Dictionary<string, string> language = new Dictionary<string, string>();

			foreach (KeyValuePair<string, object> pair in lines[i])
			{
				if (!pair.Key.Equals(KEY))
					language.Add(pair.Key.Trim(), pair.Value.ToString().Trim());
			}

			languages.Add(key_name, language);
		}
		is_ready = true;
	}

	public static string GetString(string key)
	{
		if (!is_ready)
		{
			Init();
		}

		if (languages.ContainsKey(key))
		{
			if (languages[key].ContainsKey(Languages.GetLanguageName()))
			{
				return languages[key][Languages.GetLanguageName()];
			}
			else
			{
				Debug.Log("WARNING: Does not exist '" + Languages.GetLanguageName() + "' string for key '" + key + "'.");
				return languages[key]["English"];
			}
		}
		else
		{
			Debug.Log("WARNING: Does not exist key '" + key + "'.");
			return "####";
		}
	}
}
