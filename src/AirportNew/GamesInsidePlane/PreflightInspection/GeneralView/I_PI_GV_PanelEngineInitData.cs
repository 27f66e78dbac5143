/*
 * Hands the engine panel its PI_GV_Intermediary and, unlike the aileron, elevator and rudder
 * panels, a sound manager.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    using AirportNew.SoundManager;

    public interface I_PI_GV_PanelEngineInitData
    {
        void InitIntermediary(PI_GV_Intermediary intermediary);
        void InitSoundManager(ISoundManager soundManager);
    }
}
