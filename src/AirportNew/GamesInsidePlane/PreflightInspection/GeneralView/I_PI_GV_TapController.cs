/*
 * General-view tap control for four panel groups: elevators, ailerons, rudder and engines, each
 * with block, unblock and a clicked call.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public interface I_PI_GV_TapController
    {
        void BlockPanelsElevators();
        void UnblockPanelsElevators();
        /// <summary>
        /// The clicked calls share their names with the CLICKED_ON_PANEL values in
        /// PI_GV_ActionsEnum.
        /// </summary>
        void ClickedOnPanelElevators();

        void BlockPanelsAilerons();
        void UnblockPanelsAilerons();
        void ClickedOnPanelAilerons();

        void BlockPanelRudder();
        void UnblockPanelRudder();
        void ClickedOnPanelRudder();

        void BlockPanelsEngines();
        void UnblockPaneslEngines();
        void ClickedOnPanelEngines();
    }
}
