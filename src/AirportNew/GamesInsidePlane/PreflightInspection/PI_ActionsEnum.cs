/*
 * Inspection actions: five unblock values (0 to 4) that match I_PI_TapController's unblock calls
 * by name, then six part-completed values (5 to 10).
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public enum PI_ActionsEnum
    {
        UNBLOCK_BUTTONS_OF_PANEL_LEFT,
        UNBLOCK_BUTTONS_OF_PANEL_CENTER,
        UNBLOCK_BUTTONS_OF_PANEL_RIGHT,
        UNBLOCK_PANEL_DISPATCHER,
        UNBLOCK_PANEL_LEVER_BIG,
        PART_ONE_COMPLETED,
        PART_TWO_COMPLETED,
        PART_THREE_COMPLETED,
        PART_FOUR_COMPLETED,
        PART_FIVE_COMPLETE,
        PART_SIX_COMPLETE,
    }
}
