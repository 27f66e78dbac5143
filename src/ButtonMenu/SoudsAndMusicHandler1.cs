/*
 * Pauses or resumes the SoundManager1 voice and sound players together with one extra AudioSource,
 * so all three act as a group. UnPause continues each source from the point where Pause left it.
 */
namespace ButtonMenu
{
    public class SoudsAndMusicHandler1
    {
        private UnityEngine.AudioSource audioSourseOnManager;
        private SoundManager1 soundManager;

        public SoudsAndMusicHandler1(UnityEngine.AudioSource audioSourseOnManager)
        {
            this.audioSourseOnManager = audioSourseOnManager;
            soundManager = SoundManager1.Instanse;
        }

        public void TurnSoundsOff()
        {
            soundManager.VoicePlayer.Pause();
            soundManager.SoundPlayer.Pause();
            audioSourseOnManager.Pause();
        }

        public void TurnSoundsOn()
        {
            soundManager.VoicePlayer.UnPause();
            soundManager.SoundPlayer.UnPause();
            audioSourseOnManager.UnPause();
        }
    }
}
