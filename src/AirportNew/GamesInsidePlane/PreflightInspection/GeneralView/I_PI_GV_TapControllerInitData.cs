/*
 * Gives the general-view tap controller its PI_GV_Intermediary and a sound manager.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    using AirportNew.SoundManager;

    public interface I_PI_GV_TapControllerInitData
    {
        void InitIntermediary(PI_GV_Intermediary intermediary);
        void InitSoundManager(ISoundManager soundManager);
    }
}
