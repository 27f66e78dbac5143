/*
 * Big lever panel with block and unblock; it does not extend I_PI_BasePanel.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_PanelLeverBig
    {
        void SetPanelAsBlocked();
        void SetPanelAsUnblocked();
    }
}
