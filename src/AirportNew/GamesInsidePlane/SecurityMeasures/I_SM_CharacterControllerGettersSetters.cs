/*
 * Read access to the security-game stewardess and passengers, each as ACharacter.
 */
using System.Collections.Generic;
using AirportNew.Character;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_CharacterControllerGettersSetters
    {
        ACharacter GetStewardess();
        List<ACharacter> GetPassengers();
    }
}
