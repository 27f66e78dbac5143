/*
 * Tappable seat element: it receives its tap controller, reports its ColorsEnum colour, and can be
 * made clickable or not.
 */
using AirportNew.AirportEnums;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IClickItemInPassengersSeatingMiniGame
    {
        void SetTapMiniGameController(IPassengerSeatingMiniGameTapController tapController);
        ColorsEnum GetColorOfCurentTapItem();
        void ChangeIsCanClik(bool state);
    }
}
