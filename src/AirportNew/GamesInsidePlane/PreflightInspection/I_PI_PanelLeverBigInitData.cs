/*
 * Gives the big lever panel its PI_Intermediary.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_PanelLeverBigInitData
    {
        void InitIntermediary(PI_Intermediary intermediary);
    }
}
