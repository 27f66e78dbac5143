/*
 * Hands the aileron panel its PI_GV_Intermediary.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public interface I_PI_GV_PanelAileronInitData
    {
        void InitIntermediary(PI_GV_Intermediary intermediary);
    }
}
