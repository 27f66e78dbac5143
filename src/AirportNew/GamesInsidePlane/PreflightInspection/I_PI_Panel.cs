/*
 * Inspection panel built on I_PI_BasePanel: block, unblock, and restore its look from the first
 * time it was completed.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_Panel
            : I_PI_BasePanel
    {
        void SetPanelAsBlocked();
        void SetPanelAsUnblocked();
        void RestorePanelLookAsItWasFirstTimeCompleted();
    }
}
