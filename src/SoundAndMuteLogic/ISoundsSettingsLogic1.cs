/*
 * Contract with a single entry point for a press of the sound button.
 */
namespace SoundAndMuteLogic
{
    public interface ISoundsSettingsLogic1
    {
        void ClickOnSoundButton();
    }
}
