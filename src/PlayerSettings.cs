/*
 * Persists sound, music and language preferences in PlayerPrefs and keeps a counter for the bag
 * mini-game that cycles from 3 up to 7 and back. One lazily created instance is reached through
 * Instance. Its constructor writes defaults once, guarded by the WasFirstInit key, and Dispose
 * clears the instance so the next access builds a new one.
 */
using UnityEngine;

public class PlayerSettings: System.IDisposable
{
	private PlayerSettings()
	{
		// This runs once per new instance. After ClearSettings deletes every key, the next new
		// instance writes the defaults again.
		if (!PlayerPrefs.HasKey ("WasFirstInit")) 
		{
			PlayerPrefs.SetInt ("WasFirstInit", 1);
			SetLanguage (30);
			LetSoundsPlay ();
			LetMusicPlay ();
		}
	}

	const int minBagsInGame2 = 3;
	const int maxBagsInGame2 = 7;

	private static PlayerSettings instance;
	public static PlayerSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerSettings ();
			}
			
			return instance;
		}
	}

	public void LetSoundsPlay()
	{
		PlayerPrefs.SetInt ("Sound", 1);
	}

	public void MuteSound()
	{
		PlayerPrefs.SetInt ("Sound", 0);
	}

	public bool IsSoundPlay()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset key reads as muted, and any
		// non-zero value counts as on.
		return (PlayerPrefs.GetInt ("Sound") == 0) ? false : true;
	}

	public void LetMusicPlay()
	{
		PlayerPrefs.SetInt ("Music", 1);
	}

	public void MuteMusic()
	{
		PlayerPrefs.SetInt ("Music", 0);
	}

	public bool IsMusicPlay()
	{
		return (PlayerPrefs.GetInt ("Music") == 0) ? false : true;
	}

	public void SetLanguage(int language)
	{
		PlayerPrefs.SetInt ("Language", language);
	}

	public Languages.Language GetLanguage()
	{
		return ((Languages.Language)GameSettings.GetCurrentLang());
	}

	public void ClearSettings()
	{
		PlayerPrefs.DeleteAll ();
	}

	public int GetCountOfPlayedGameInGame2()
	{
		if (!PlayerPrefs.HasKey ("CountOfBagsInGame2")) 
		{
			PlayerPrefs.SetInt ("CountOfBagsInGame2", minBagsInGame2);
			return minBagsInGame2;
		} 
		else 
		{
			int count = PlayerPrefs.GetInt ("CountOfBagsInGame2");
			return count;
		}
	}

	public void PlayedGameInGame2()
	{
		int countOfPlayedBags;

		// The first call only stores 3 and does not count. Later calls step 3, 4, 5, 6, 7; then 7
		// + 1 = 8 exceeds the maximum and wraps back to 3.
		if (!PlayerPrefs.HasKey ("CountOfBagsInGame2")) 
		{
			PlayerPrefs.SetInt ("CountOfBagsInGame2", minBagsInGame2);
		}
		else
		{
			countOfPlayedBags = PlayerPrefs.GetInt ("CountOfBagsInGame2");
			countOfPlayedBags += 1;

			if (countOfPlayedBags > maxBagsInGame2) 
			{
				countOfPlayedBags = minBagsInGame2;
			}

			PlayerPrefs.SetInt ("CountOfBagsInGame2", countOfPlayedBags);
		}
	}

	public void Dispose()
	{
		Debug.Log ("Destroy in player set");
		PlayerSettings.instance = null;
	}
}
