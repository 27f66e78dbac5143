/*
 * Declares no members; it is used only as a type.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public interface I_PI_BasePanel
    {
    }
}
