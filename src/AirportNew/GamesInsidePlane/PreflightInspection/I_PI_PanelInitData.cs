/*
 * Gives an inspection panel its PI_Intermediary.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_PanelInitData
    {
        void InitIntermediary(PI_Intermediary intermediary);
    }
}
