/*
 * In-plane character that uses only the inherited salon sorting and movement.
 */
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.PassangersSeatingsMiniGame.Character
{
    public class CaptainOfPlane : AirportNew.Character.ACharacterInPlane
    {
    }
}
