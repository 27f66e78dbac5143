/*
 * Turns the display on or off, each call returning a float time.
 */
namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public interface IHC_DisplayController
    {
        float TurnOnDisplay();
        float TurnOffDisplay();
    }
}
