/*
 * Plane parts in the general view, with Back first, valued 0 to 4.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
    public enum PlanePart
    {
        Back,
        Elevators,
        Ailerons,
        Rudder,
        Engine,
    }
}
