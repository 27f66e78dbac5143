/*
 * Gives the security-game dialog controller a sound manager and the stewardess ACharacter.
 */
using AirportNew.Character;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_DialogControllerInitData
    {
        void InitSoundManager(ISoundManager soundManager);
        void InitStewardess(ACharacter stewardess);
    }
}
