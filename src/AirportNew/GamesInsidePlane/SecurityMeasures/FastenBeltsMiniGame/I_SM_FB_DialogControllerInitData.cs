/*
 * Gives the fasten-belts dialog controller a sound manager and the stewardess ACharacter.
 */
using AirportNew.Character;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_DialogControllerInitData
    {
        void InitSoundManager(ISoundManager soundManager);
        void InitStewardess(ACharacter stewardess);
    }
}
