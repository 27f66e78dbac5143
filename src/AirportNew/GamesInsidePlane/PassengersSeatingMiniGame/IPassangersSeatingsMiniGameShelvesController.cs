/*
 * Colours the shelves from a ColorsEnum array and returns a Vector3 target for throws.
 */
using AirportNew.AirportEnums;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPassangersSeatingsMiniGameShelvesController
    {
        void SetShelvesColors(ColorsEnum[] colors);
        Vector3 GetPositionToThrow();
    }
}
