/*
 * General-view actions: four panel-clicked values (0 to 3), then four panel-completed values (4 to
 * 7), with the parts in the same order.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public enum PI_GV_ActionsEnum
    {
        CLICKED_ON_PANEL_ELEVATORS,
        CLICKED_ON_PANEL_AILERONS,
        CLICKED_ON_PANEL_RUDDER,
        CLICKED_ON_PANEL_ENGINES,

        COMPLETED_PANEL_ELEVATORS,
        COMPLETED_PANEL_AILERONS,
        COMPLETED_PANEL_RUDDER,
        COMPLETED_PANEL_ENGINES
    }
}
