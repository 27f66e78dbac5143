/*
 * Dispatcher panel built on I_PI_BasePanel, with block and unblock only.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_PanelDispatcher
            : I_PI_BasePanel
    {
        void SetPanelAsBlocked();
        void SetPanelAsUnblocked();
    }
}
