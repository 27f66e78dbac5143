/*
 * Contract with one call that starts the turbine.
 */
namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_TurbineController
    {
        void StartTurbine();
    }
}
