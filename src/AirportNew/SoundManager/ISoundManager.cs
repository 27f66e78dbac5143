/*
 * Contract for audio split into three channels: sound, voice and music. Each channel has play,
 * stop, pause, restore and is-playing calls. Loading resources is a separate step from playing,
 * and only sound and music expose looping and volume.
 */
namespace AirportNew.SoundManager
{
    public interface ISoundManager
    {
       void LoadSoundResources();
        void LoadOnlySounds();

        /// <summary>
        /// Each play method takes a name and returns a float, the same type that
        /// GetLengthOfSoundItem returns for a name.
        /// </summary>
        float PlaySound(string name);
        float PlayMusic(string name);
        float PlayVoice(string name);

        float GetLengthOfSoundItem(string name);

        void StopSound();
        void StopVoice();
        void StopMusic();

        void PauseSound();
        void PauseVoice();
        void PauseMusic();

        void RestorePlayingSound();
        void RestorePlayingVoice();
        void RestorePlayingMusic();

        void LoopSound();
        void LoopMusic();

        void SetSoundVolume(float volume);
        void SetMusicVolume(float volume);

        bool IsPlayingSound();
        bool IsPlayingVoice();
        bool IsPlayingMusic();
    }
}
