/*
 * Concrete ACharacter with no members of its own.
 */
using AirportNew.CommonInterfaces;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using UnityEngine;

namespace AirportNew.Character
{
    public class Peppa : ACharacter
    {
    }
}
