/*
 * Dialog playing contract: SetSoundManager supplies the sound source, and StartDialog takes a
 * dialog key container and returns a float time.
 */
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.CommonInterfaces
{
    public interface IDialogController
    {
        void SetSoundManager(ISoundManager soundManager);
        float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer);
    }
}
