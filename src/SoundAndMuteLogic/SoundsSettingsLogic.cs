/*
 * Toggles sound or music for the settings buttons. The base class stores the cross-out image and
 * the PlayerSettings instance. Each subclass reads the stored state when it is built and shows the
 * cross-out image only while muted. On a click it flips the state, saves it, updates the image and
 * informs SoundManager1.
 */
using UnityEngine.UI;

namespace SoundAndMuteLogic
{
    public abstract class ASoundsSettingsLogic1 : ISoundsSettingsLogic1
    {
        protected PlayerSettings playerSetting;
        protected Image image;
        protected bool isPlay;

        public abstract void ClickOnSoundButton();

        public ASoundsSettingsLogic1(Image image)
        {
            this.image = image;
            playerSetting = PlayerSettings.Instance;
        }
    }

    public class MusicSettingsLogic1 : ASoundsSettingsLogic1
    {
        public MusicSettingsLogic1(Image image) : base(image)
        {
            // Reading the saved state here makes the icon match the setting as soon as the panel
            // is built.
            isPlay = playerSetting.IsMusicPlay();
            image.enabled = !isPlay;
        }

        public override void ClickOnSoundButton()
        {
            isPlay = !isPlay;
            // A click while playing mutes, and a click while muted turns playback back on.
            if (!isPlay)
                playerSetting.MuteMusic();
            else
                playerSetting.LetMusicPlay();
            image.enabled = !isPlay;
            SoundManager1.Instanse.MusicSwithc(isPlay);
        }
    }

    public class SoundsSettingsLogic1 : ASoundsSettingsLogic1
    {
        public SoundsSettingsLogic1(Image image) : base(image)
        {
            isPlay = playerSetting.IsSoundPlay();
            image.enabled = !isPlay;
        }

        public override void ClickOnSoundButton()
        {
            isPlay = !isPlay;
            if (!isPlay)
                playerSetting.MuteSound();
            else
                playerSetting.LetSoundsPlay();
            image.enabled = !isPlay;
            SoundManager1.Instanse.SoundSwithc(isPlay);
        }
    }
}
