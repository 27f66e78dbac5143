/*
 * Supplies the inspection dialog controller with a sound manager and, through separate Init calls,
 * the three ACharacter roles that I_PI_CharacterControllerGettersSetters returns: pilot, second
 * pilot and dispatcher.
 */
using AirportNew.CommonInterfaces;
using AirportNew.Character;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_DialogControllerInitData
    {
        void InitSoundManager(ISoundManager soundManager);
        void InitPilot(ACharacter pilot);
        void InitPilotSecond(ACharacter pilotSecond);
        void InitDispatcher(ACharacter dispatcher);
    }
}
