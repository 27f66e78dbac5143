/*
 * Inspection tap control: it unblocks the left, centre and right panel buttons, the dispatcher and
 * the big lever, and restores the panels' first-completed look.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_TapController
    {
        void UnblockButtonsOfPanelLeft();
        void UnblockButtonsOfPanelCenter();
        void UnblockButtonsOfPanelRight();
        void UnblockPanelDispatcher();
        void UnblockPanelLeverBig();
        void RestorePanelsLookAsItWasFirstTimeCompleted();
    }
}
