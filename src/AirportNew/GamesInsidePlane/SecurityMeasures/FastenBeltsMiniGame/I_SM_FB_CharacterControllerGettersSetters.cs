/*
 * Read access to the fasten-belts stewardess and the passenger list, each as ACharacter.
 */
using System.Collections.Generic;
using AirportNew.Character;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_CharacterControllerGettersSetters
    {
        ACharacter GetStewardess();
        List<ACharacter> GetPassengers();
    }
}
