/*
 * General-view panel status; BLOCKED is 0, so an unset field reads as blocked.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public enum PI_GV_PanelStatusEnum
    {
        BLOCKED,
        UNBLOCKED
    }
}
