/*
 * Gives access to the CaptainOfPlane character.
 */
using AirportNew.PassangersSeatingsMiniGame.Character;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public interface IHC_CharacterController
    {
        CaptainOfPlane GetCaptain();
    }
}
