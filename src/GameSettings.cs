/*
 * Sound, music and vibration switches and the chosen language, kept in PlayerPrefs under the keys
 * PlayerSettings uses ("Sound", "Music", "Language"; vibration under "Vibro"). A switch that was
 * never set counts as on; a language never chosen is PlayerSettings' default.
 */
using UnityEngine;

public static class GameSettings
{
	public static bool IsSoundsEnabled()
	{
		return PlayerPrefs.GetInt("Sound", 1) != 0;
	}

	public static bool IsMusicEnabled()
	{
		return PlayerPrefs.GetInt("Music", 1) != 0;
	}

	public static bool IsVibroEnabled()
	{
		return PlayerPrefs.GetInt("Vibro", 1) != 0;
	}

	public static void EnableSounds(bool enable)
	{
		PlayerPrefs.SetInt("Sound", enable ? 1 : 0);
	}

	public static void EnableMusic(bool enable)
	{
		PlayerPrefs.SetInt("Music", enable ? 1 : 0);
	}

	public static void EnableVibro(bool enable)
	{
		PlayerPrefs.SetInt("Vibro", enable ? 1 : 0);
	}

	public static int GetCurrentLang()
	{
		// The first use of PlayerSettings writes the project's defaults, the language among them.
		PlayerSettings settings = PlayerSettings.Instance;
		return PlayerPrefs.GetInt("Language");
	}
}
