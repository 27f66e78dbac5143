/*
 * Returns the seating game's tappable elements as IClickItemInPassengersSeatingMiniGame.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IClickItemPassengersSeatingMiniGameReturnable
    {
        List<IClickItemInPassengersSeatingMiniGame> GetTapableElements();
    }
}
