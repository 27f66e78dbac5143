/*
 * The sound service of the AirportNew levels, one for the whole program: sound, voice and music each play on
 * an AudioSource of their own, on one object kept across scenes. LoadSoundResources loads a level's clips
 * from Resources: the common sounds and the voices of the current language (the folders LanguageAudio reads);
 * a clip not among them is fetched by name through LanguageAudio. Every play returns the clip's length;
 * sound and voice follow the player's sound switch, music the music switch (GameSettings).
 */
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.SoundManager
{
    public class LevelSoundManager : ISoundManager
    {
        /// <summary>
        /// Clip cache keyed by clip name. It holds the clips loaded from the folders and every clip
        /// GetClip has fetched.
        /// </summary>
        private Dictionary<string, AudioClip> _clips;
        private AudioSource _soundSource;
        private AudioSource _voiceSource;
        private AudioSource _musicSource;

        public LevelSoundManager()
        {
            _clips = new Dictionary<string, AudioClip>();

            // A single object carries the three AudioSources, and DontDestroyOnLoad keeps it and
            // its sources through scene loads.
            GameObject holder = new GameObject("LevelSoundManager");
            Object.DontDestroyOnLoad(holder);
            _soundSource = holder.AddComponent<AudioSource>();
            _voiceSource = holder.AddComponent<AudioSource>();
            _musicSource = holder.AddComponent<AudioSource>();
        }

        public void LoadSoundResources()
        {
            // The common sounds load first, so a language clip with the same name replaces the
            // common one.
            LoadOnlySounds();
            LoadFolder(Languages.GetLanguageName());
        }

        public void LoadOnlySounds()
        {
            // Clearing also drops the clips that GetClip fetched, so they are looked up again
            // after a reload.
            _clips.Clear();
            LoadFolder("CommonSounds");
        }

        private void LoadFolder(string folder)
        {
            // Example: folder "CommonSounds" is loaded from Resources/Sounds/CommonSounds.
            foreach (AudioClip clip in Resources.LoadAll<AudioClip>("Sounds/" + folder))
            {
                _clips[clip.name] = clip;
            }
        }

        private AudioClip GetClip(string name)
        {
            AudioClip clip;
            // On a cache miss, LanguageAudio is asked with true and then with false. Whatever
            // comes back, null included, is cached until the next LoadOnlySounds.
            if (!_clips.TryGetValue(name, out clip))
            {
                clip = LanguageAudio.GetSoundByName(name, true);
                if (clip == null)
                    clip = LanguageAudio.GetSoundByName(name, false);
                _clips[name] = clip;
            }
            return clip;
        }

        private float Play(AudioSource source, string name, bool isEnabled)
        {
            AudioClip clip = GetClip(name);
            // The clip is set and its length returned even when the switch is off, so callers that
            // wait on the length wait the same time with sound on or off.
            source.clip = clip;
            if (isEnabled)
                source.Play();
            return clip.length;
        }

        public float PlaySound(string name)
        {
            return Play(_soundSource, name, GameSettings.IsSoundsEnabled());
        }

        public float PlayMusic(string name)
        {
            return Play(_musicSource, name, GameSettings.IsMusicEnabled());
        }

        public float PlayVoice(string name)
        {
            // Voices follow the sound switch; there is no voice switch of their own.
            return Play(_voiceSource, name, GameSettings.IsSoundsEnabled());
        }

        public float GetLengthOfSoundItem(string name)
        {
            return GetClip(name).length;
        }

        public void StopSound()
        {
            _soundSource.Stop();
        }

        public void StopVoice()
        {
            _voiceSource.Stop();
        }

        public void StopMusic()
        {
            _musicSource.Stop();
        }

        public void PauseSound()
        {
            _soundSource.Pause();
        }

        public void PauseVoice()
        {
            _voiceSource.Pause();
        }

        public void PauseMusic()
        {
            _musicSource.Pause();
        }

        public void RestorePlayingSound()
        {
            _soundSource.UnPause();
        }

        public void RestorePlayingVoice()
        {
            _voiceSource.UnPause();
        }

        public void RestorePlayingMusic()
        {
            _musicSource.UnPause();
        }

        public void LoopSound()
        {
            // The loop flag stays on for every later clip on this source, since nothing here turns
            // it off.
            _soundSource.loop = true;
        }

        public void LoopMusic()
        {
            _musicSource.loop = true;
        }

        public void SetSoundVolume(float volume)
        {
            // The volume changes only the sound source; the voice and music sources keep their own
            // volumes.
            _soundSource.volume = volume;
        }

        public void SetMusicVolume(float volume)
        {
            _musicSource.volume = volume;
        }

        public bool IsPlayingSound()
        {
            return _soundSource.isPlaying;
        }

        public bool IsPlayingVoice()
        {
            return _voiceSource.isPlaying;
        }

        public bool IsPlayingMusic()
        {
            return _musicSource.isPlaying;
        }
    }
}
