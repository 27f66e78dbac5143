/*
 * Keeps a static library of voice and effect clips, the current language's set plus common sounds
 * loaded from Resources, and plays them by name through SoundTrack objects. A play call looks up a
 * clip, starts it at once only when list_PlayQueue is empty, and records it there. Each started
 * track goes into list_PlayQueue_SoundTrack, and its destroy callback removes both entries again.
 * The clip hash that play calls return is what IsThisClipEnded compares against the last started
 * track. The StopAnd variants call StopAll first, so their clip always starts immediately.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Скрипт работает с звуковыми эффектами.
/// </summary>
public class SoundEffectsController : MonoBehaviour
{
	public static SoundTrack soundTrackNOW;
	
	public static List<AudioClip> list_sound_effects = new List<AudioClip>();	// сборник звуковых эффектов
	public static List<SoundTrack> list_PlayQueue_SoundTrack = new List<SoundTrack>();
	
	/// <summary>
	/// A play call starts its clip only when this list is empty; otherwise the clip is just
	/// appended.
	/// </summary>
	public static List<AudioClip> list_PlayQueue = new List<AudioClip>();

	public static GameObject MusicGO;

	private static Dictionary<string, int> vh;
	
	private void Update()
	{
		// Q stops every tracked sound; Z erases all PlayerPrefs, including the progress saved by
		// StaticParams.Photo.
		if (Input.GetKeyDown(KeyCode.Q))
		{
			StopAll();
		}
		
		if (Input.GetKeyDown(KeyCode.Z))
		{
			PlayerPrefs.DeleteAll();
		}
	}

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		AndroidJavaClass AJC = new AndroidJavaClass("java/util/Locale");
		AndroidJavaObject locale = AJC.CallStatic<AndroidJavaObject>("getDefault");
 
		AndroidJavaObject USValue = AJC.GetStatic<AndroidJavaObject>("US");
 		string Language = locale.Call<string>("getDisplayLanguage", USValue);
		// SwitchLanguage clears list_sound_effects, so it has to run before the common sounds are
		// added below.
		SwitchLanguage(Languages.GetLanguageName());
		
		AudioClip[] commonsounds = Resources.LoadAll<AudioClip>("Sounds/CommonSounds");
		foreach (AudioClip clip in commonsounds)
		{
			list_sound_effects.Add(clip);
		}
	}

	/// <summary>
	/// Ukrainian, Kazakh, Uzbek and the other languages listed with them load Sounds/Russian,
	/// Catalan loads Spanish, and any unlisted name falls back to English; calling this later also
	/// drops the common sounds added in Awake.
	/// </summary>
	public static void SwitchLanguage(string _language)
	{
		list_sound_effects.Clear();
		switch (_language)
		{
		case "Russian":
			LoadFromResources (SystemLanguage.Russian.ToString()); 
			break;
		case "Ukrainian":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Belarusian":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Kazakh":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Turkmen":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Kirgisian":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Karakalpak":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "Uzbek":
			LoadFromResources (SystemLanguage.Russian.ToString());
			break;
		case "English":
			LoadFromResources (SystemLanguage.English.ToString());
			break;
		case "Spanish":
			LoadFromResources (SystemLanguage.Spanish.ToString());
			break;
		case "Catalan":
			LoadFromResources (SystemLanguage.Spanish.ToString());
			break;
		case "Italian":
			LoadFromResources (SystemLanguage.Italian.ToString());
			break;
		case "Portuguese":
			LoadFromResources (SystemLanguage.Portuguese.ToString());
			break;
		case "Chinese":
			LoadFromResources (SystemLanguage.Chinese.ToString());
			break;
		case "French":
			LoadFromResources (SystemLanguage.French.ToString());
			break;
		case "Polish":
			LoadFromResources (SystemLanguage.Polish.ToString());
			break;
		case "German":
			LoadFromResources (SystemLanguage.German.ToString());
			break;
		case "Arabic":
			LoadFromResources (SystemLanguage.Arabic.ToString());
			break;
		default:
			LoadFromResources (SystemLanguage.English.ToString());
			break;
		}
	}

	private static void LoadFromResources(string lg)
	{
		AudioClip[] LGsounds = Resources.LoadAll<AudioClip>("Sounds/" + lg);
		foreach (AudioClip clip in LGsounds)
		{
			// Music clips are left to SoundMusicController, which collects the clips whose names
			// contain "music".
			if(clip.name.Contains("music")) continue;
			list_sound_effects.Add(clip);
		}
	}

	private static void CreateLoadObject()
	{
		GameObject loadObject = new GameObject();
		loadObject.name = "Loader Object";
		loadObject.AddComponent<AssetBundleLoader>();
		DontDestroyOnLoad(loadObject);
	}

	/// <summary>
	/// Играет звуковой эффект по его названию.
	/// </summary>
	/// <returns>Integer.</returns>
	/// <param name="_name">Name.</param>
	public static int Play_By_Name_Delayed(string _name)
	{
		// The loop overrides SelectSingle's first match with the last clip whose name contains
		// _name: with "hello_1" and "hello_2" present, "hello" plays "hello_2".
		AudioClip clip = SelectSingle (_name);
		foreach (AudioClip _clip in list_sound_effects) 
		{
			if (_clip.name.Contains (_name)) 
			{
				clip = _clip;
			}
		}
		if (clip) 
		{
			if (list_PlayQueue.Count == 0) 
			{
				StartNextSound (0, clip);
			}
			list_PlayQueue.Add (clip);
		}
		if (clip) 
		{
			// Callers keep this hash for IsThisClipEnded; 0 means no clip matched.
			return clip.GetHashCode ();
		}
		return 0;
	}

	/// <summary>
	/// Играет звуковой эффект, имя которого точно совпадает с заданным.
	/// </summary>
	/// <returns>Integer.</returns>
	/// <param name="_name">Name.</param>
	/// <param name="isStrongNameEqual">Не используется.</param>
	public static int Play_By_Name_Delayed(string _name, bool isStrongNameEqual)
	{
		AudioClip clip = SelectSingle (_name);
		if (clip == null)
		{
			Debug.Log("No clip!");
		}
		foreach (AudioClip _clip in list_sound_effects) 
		{
			
			// Any exact match replaces the substring result from SelectSingle, so that result
			// survives only when no clip is named exactly _name.
			if (_clip.name == _name)
			{
				clip = _clip;
			}
			
		}
		if (clip) 
		{
			if (list_PlayQueue.Count == 0) 
			{
				StartNextSound (0, clip);
			}
			list_PlayQueue.Add (clip);
		}
		if (clip) 
		{
			return clip.GetHashCode ();
		}
		return 0;
	}

	public static int StopAnd_Play_By_Name_Once(string _name)
	{
		// The clip starts directly without entering list_PlayQueue, so a later
		// Play_By_Name_Delayed call finds the queue empty and plays alongside it.
		StopAll ();


		AudioClip clip = SelectSingle (_name);
		foreach (AudioClip _clip in list_sound_effects) 
		{
			if (_clip.name.Contains (_name)) 
			{
				clip = _clip;
			}
		}
		if (clip) 
		{StartNextSound (0, clip);}
		if (clip) 
		{
			return clip.GetHashCode ();
		}
		return 0;
	}

	public static int StopAnd_Play_By_Name_Once(string _name, bool isStrongNameEqual)
	{
		StopAll ();

		// Only an exact name is accepted here; with no match nothing plays and 0 is returned.
		AudioClip clip = null;
		foreach (AudioClip _clip in list_sound_effects)
		{
			if (_clip.name == _name)
			{
				clip = _clip;
			}

		}
		if (clip) 
		{StartNextSound (0, clip);}
		if (clip) 
		{
			return clip.GetHashCode ();
		}
		return 0;
	}

	public static int StopAnd_Play_By_Name_Random(string[] _name, bool isStrongNameEqual)
	{
		StopAll ();
		// Integer Random.Range excludes the upper bound, so every index can be picked. The pick is
		// always played by exact name, and because StopAll just emptied the queue it starts at
		// once.
		string name = _name [UnityEngine.Random.Range (0, _name.Length)];
		return Play_By_Name_Delayed (name, true);
	}

	public static int Play_By_Name_Random(string[] _name, bool isStrongNameEqual)
	{
		// The queue is kept, so this pick starts only if nothing else is queued.
		string name = _name [UnityEngine.Random.Range (0, _name.Length)];
		return Play_By_Name_Delayed (name, true);
	}


	/// <summary>
	/// Останавливает и удаляет всё что есть в очереди на воспроизведение
	/// </summary>
	public static void StopAll()
	{
		foreach (SoundTrack SD in list_PlayQueue_SoundTrack) 
		{
			SD.AudioSrc.Stop();
		}
		
		list_PlayQueue_SoundTrack.Clear();
		list_PlayQueue.Clear();
	}

	private static void StartNextSound(float timePosition, AudioClip _clip)
	{
		float volume = 0;
		// Muted sounds still get a track at volume 0, so queueing and hash checks work the same
		// with sounds off.
		if (GameSettings.IsSoundsEnabled()) 
		{
			volume = 1;
		}
		
		SoundTrack SD = SoundTrack.PlaySound (_clip, volume, 1);
		
		list_PlayQueue_SoundTrack.Add (SD);
		
		soundTrackNOW = SD;

		SD.start_action += soundStartEvent;
		SD.complete_action += soundCompleteEvent;
		SD.destroy_action += soundDestroyEvent;

		if (timePosition > 0)
		{
			SD.setTimePosition (timePosition);
		}
	}
	
	private static void soundStartEvent(SoundTrack track)
	{
	}

	private static void soundProcessEvent(SoundTrack track)
	{
	}

	private static void soundCompleteEvent(SoundTrack track, float offset)
	{

	}

	/// <summary>
	/// This is the only callback that does work: removing both entries lets the next play call
	/// start at once after the last queued track is gone.
	/// </summary>
	private static void soundDestroyEvent(SoundTrack track, bool atEndOfSound, float offset, AudioClip _clip)
	{
		bool wasQueued = list_PlayQueue.Remove (_clip);
		list_PlayQueue_SoundTrack.Remove (track);
		if (wasQueued && list_PlayQueue.Count > 0)
		{
			StartNextSound (0, list_PlayQueue[0]);
		}
	}
	

	
	
	/// <summary>
	/// Запрос для проверки окончания звука
	/// </summary>
	/// <returns><c>true</c>, if this clip ended, <c>false</c> otherwise.</returns>
	public static bool IsThisClipEnded(int _hashForCheck)
	{
		// Returns true while the last started track holds the clip with this hash, and false
		// before any track has started or after a different clip has started; it does not check
		// whether that source is still playing.
		if (soundTrackNOW == null) 
		{
			return false;
		}
		if (soundTrackNOW.AudioSrc.clip.GetHashCode().Equals(_hashForCheck))
		{
			return true;
		}
		return false;
	}

	
	
	/**
	 * Выборка случайного звука из массива совпадающих по имени
	 */
	private static AudioClip SelectRandom(string _name)
	{
		List<AudioClip> tmp_listAudio = new List<AudioClip>();
		foreach (AudioClip paupa in list_sound_effects)
		{
			if (paupa.name.Contains(_name))
			{
				tmp_listAudio.Add(paupa);
			}
		}
		return tmp_listAudio[UnityEngine.Random.Range(0, tmp_listAudio.Count)];
	}

	/**
	 * Выборка первого звука из массива совпадающих по имени
	 */
	private static AudioClip SelectSingle(string _name)
	{
		
		// Returns the first clip whose name contains _name, or null.
		foreach (AudioClip paupa in list_sound_effects)
		{
			if (paupa.name.Contains(_name))
			{
				return paupa;
			}
		}
		return null;

	}
}
