/*
 * Adds no members to I_PI_GV_BasePanel; it only marks a separate panel type.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public interface I_PI_GV_PanelElevator : I_PI_GV_BasePanel
    {
    }
}
