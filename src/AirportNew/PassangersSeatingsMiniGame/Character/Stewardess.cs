/*
 * In-plane character base with nothing added to ACharacterInPlane.
 */
using UnityEngine;

namespace AirportNew.PassangersSeatingsMiniGame.Character
{
    public class Stewardess : AirportNew.Character.ACharacterInPlane
    {

    }
}
