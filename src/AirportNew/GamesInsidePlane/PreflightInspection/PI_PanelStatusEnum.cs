/*
 * Inspection panel status; BLOCKED is 0, so an unset field reads as blocked.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public enum PI_PanelStatusEnum
    {
        BLOCKED,
        UNBLOCKED
    }
}
