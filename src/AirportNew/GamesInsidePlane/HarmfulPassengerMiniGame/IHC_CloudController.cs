/*
 * Contract with one call that moves the clouds in the cabin.
 */
namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public interface IHC_CloudController
    {
        void MoveCloudsInCabin();
    }
}
