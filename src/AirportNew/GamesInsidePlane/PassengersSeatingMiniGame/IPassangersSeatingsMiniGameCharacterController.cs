/*
 * Character side of the seating game. Most calls move a passenger or the stewardess, or play a
 * step such as the luggage throw, the jump or the stewardess turning sad, and return a float time.
 * Setup calls place the characters on chairs, assign colours and set the spot passengers go to
 * before throwing.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.Character;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPassangersSeatingsMiniGameCharacterController
    {
        ACharacter GetStewardess();
        PassengerInPlane GetCurrentPassenger();
        List<ACharacter> GetCharacters();
        int GetCountOfPassengers();
        float MovePassangerFromSceren();
        float MovePassengerToThrowPlace();
        float MovePassangerToHisPlace();
        float MovePassangerCloseToChairBeforeJump();
        float MoveStewardessToCenter();
        float FadeTicketFromCurrentCharacter();
        float ThrowLuggage();
        float JumpProcess();
        float MakeStewardessSad();
        float ChangeStewardessStateToIdle();
        /// <summary>
        /// Takes a RowsEnum array and a list of 2D positions as two separate collections.
        /// </summary>
        void SetCharactersToChairs(RowsEnum[] rows, List<Vector2> positions);
        /// <summary>
        /// Same ColorsEnum[] type that the shelves and prompts controllers take for their colours.
        /// </summary>
        void SetColors(ColorsEnum[] colors);
        /// <summary>
        /// Takes a Vector3, the type that
        /// IPassangersSeatingsMiniGameShelvesController.GetPositionToThrow returns.
        /// </summary>
        void SetPositionToGoToThrowBag(Vector3 position);
    }
}
