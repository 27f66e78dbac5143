/*
 * Contract for a sound service with two AudioSources. It covers playing clips by name, optionally
 * at a position and volume, and checking whether each source is playing. It also reports clip
 * lengths, switches the language and returns the dictionary of loaded clips.
 */
using UnityEngine;
using System.Collections.Generic;

public interface ISoundInterface1
{
    AudioSource Player { get; }
    AudioSource SoundPlayer { get; }

    float Play(string name);
    void Play(string name, Vector3 place);
    void Play(string name, Vector3 place, float volume);
    float SoundPlay(string name);

    bool IsPlaying();
    bool IsSoundPlaying();
    /// <summary>
    /// Метод для получения длины аудиофайла в секундах
    /// </summary>
    /// <param name="name"> - имя файла</param>
    float GetLenthOfAudioFile(string name);

    void ChangeLanguage(Languages.Language language);
    SystemLanguage GetCurrentLanguage();

    Dictionary<string, AudioClip> GetSounds();
}
