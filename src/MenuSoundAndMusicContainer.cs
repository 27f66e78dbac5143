using UnityEngine;
using System.Collections.Generic;
using static Languages;



/// <summary>
/// Содержит в себе все звуки и музыку для игры
/// </summary>

public class MenuSoundAndMusicContainer : ASoundsHolder,ISoundInterface1
{

	//Игрок, который будет играть аудио файлы
	public AudioSource Player 
	{
		get
		{
			return player;
		}
	}

	//Источник звука, который будет воспроизводить звуковые файлы
	public AudioSource SoundPlayer
	{
		get
		{
			return soundPlayer;
		}
	}
	/// <summary>
	/// Воспроизводит основной звук или музыку
	/// </summary>
	/// <param name="name"> Имя воспроизводимого файла из словаря</param>
	/// <returns>Возвращает продолжительность проигрывания файла, позволяет установить таймер</returns>
	public float Play(string name)
	{
		player.clip = sounds[name];
		player.Play();

		return player.clip.length;
	}

	/// <summary>
	/// Проигрывает звук в точке
	/// </summary>
	/// <param name="name">Имя воспроизводимого звука из словаря</param>
	/// <param name="place">Точка воспроизведения звука</param>
	public void Play(string name, Vector3 place)
	{
		//Создает звуковой источник в определенной точке воспроизводит звук пока не закончит, уничтожит созданный объект после окончания звука
		AudioSource.PlayClipAtPoint(sounds[name],place);
	}
	/// <summary>
	/// Проигрывает звук в точке с заданной громкостью
	/// </summary>
	/// <param name="name">Имя воспроизводимого звука из словаря</param>
	/// <param name="place">Точка воспроизведения звука</param>
	/// <param name="volume">Громкость воспроизведения от 0 до 1</param>
	public void Play(string name,Vector3 place,float volume)
	{
		//Создает звуковой источник в определенной точке,задает нужную громкость воспроизводит звук пока не закончит, уничтожит созданный объект после окончания звука
		AudioSource.PlayClipAtPoint(sounds[name], place, volume);
	}

	/// <summary>
	/// Воспроизводит второй и третий аудиофайлы (обычно это звуки)
	/// </summary>
	/// <param name="name">Имя воспроизводимого файла из словаря</param>
	/// <returns>Возвращает продолжительность проигрывания файла, позволяет установить таймер</returns>
	public float SoundPlay(string name)
	{
		soundPlayer.clip = sounds[name];
		soundPlayer.Play();
		return soundPlayer.clip.length;
	}
	/// <summary>
	/// Возвращет длину аудиофайла
	/// </summary>
	/// <param name="name">Имя аудиофайла</param>
	public float GetLenthOfAudioFile(string name)
	{
		return sounds[name].length;
	}

	//Проверяет играет ли музыка
	public bool IsPlaying()
	{
		return player.isPlaying;
	}

	//Проверяет играет ли звук
	public bool IsSoundPlaying()
	{
		return soundPlayer.isPlaying;
	}
	/// <summary>
	/// Заполняет словарь звуков говоримыми фразами как отдельный ресурс
	/// </summary>
	/// <param name="languagePrefix">Префикс языка для загрузки</param>
	protected override void LoadVoices(string languagePrefix)
	{
		sounds.Add("TodayWellFly", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-2"));
		sounds.Add("Holliwood", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-3"));
		sounds.Add("Cyprus", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-4"));
		sounds.Add("Mexico", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-5"));
		sounds.Add("UnitedArabEmirates", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-6"));
		sounds.Add("Thailand", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-7"));
		sounds.Add("SriLanka", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-8"));
		sounds.Add("Egypt", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-9"));
		sounds.Add("Miami", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-11"));
		sounds.Add("Hawaii", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-12"));
		sounds.Add("WePayCash", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-13"));
		sounds.Add("WePayCreditCard", Resources.Load<AudioClip>(languagePrefix + "/Menu/hp-14"));

		//cashier
		sounds.Add("BuyTicketToSecond", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-1"));
		sounds.Add("BuyTicketTo", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-2"));
		sounds.Add("GreatChoice", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-3"));
		sounds.Add("PayAllCash", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-4"));
		sounds.Add("EnterPinCode", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-5"));
		sounds.Add("YourTickets", Resources.Load<AudioClip>(languagePrefix + "/Menu/csh-6"));
    }
    /// <summary>
    /// Заполняет словарь звуков возмомыми звуками
    /// </summary>
    protected override void Loadsounds()
	{
		sounds.Add("ButtonTerminal", Resources.Load<AudioClip>("sounds/Menu/terminal_button"));
		sounds.Add("BillCount-1", Resources.Load<AudioClip>("sounds/Menu/BillCount_1"));
		sounds.Add("BillCount-2", Resources.Load<AudioClip>("sounds/Menu/BillCount_2"));
		sounds.Add("BillCount-3", Resources.Load<AudioClip>("sounds/Menu/BillCount_3"));
		sounds.Add("CoinDrop-1", Resources.Load<AudioClip>("sounds/Menu/CoinDrop_1"));
		sounds.Add("CoinDrop-2", Resources.Load<AudioClip>("sounds/Menu/CoinDrop_2"));
		sounds.Add("CoinDrop-3", Resources.Load<AudioClip>("sounds/Menu/CoinDrop_3"));
		sounds.Add("StartButton", Resources.Load<AudioClip>("sounds/Menu/start_button"));
        sounds.Add("CameraZoom", Resources.Load<AudioClip>("sounds/camera_zoom"));
        sounds.Add("Start", Resources.Load<AudioClip>("sounds/start"));
        sounds.Add("OtherButton", Resources.Load<AudioClip>("sounds/GamesWithBag/other_button"));
    }
	/// <summary>
	/// Розвращает контейнер звуков для работы с ними в других классах
	/// </summary>
	/// <returns>Контейнер с ID и AudioFile</returns>
	public Dictionary<string,AudioClip> GetSounds()
	{
		return sounds;
	}
	public SystemLanguage GetCurrentLanguage()
	{
		return this.currentLanguage;
	}
	public void ChangeLanguage(Language language)
	{
		currentLanguage = language;
        sounds.Clear();
        LoadCountriesAndSounds();
    }
}
