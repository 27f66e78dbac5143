/*
 * General-view panel: block, unblock and play its animation.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public interface I_PI_GV_BasePanel
    {
        void BlockPanel();
        void UnblockPanel();
        void PlayPanelAnimation();
    }
}
