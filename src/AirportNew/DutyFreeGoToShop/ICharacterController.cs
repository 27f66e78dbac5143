/*
 * Looks up the ACharacter for a FamilyEnum member in the go-to-shop scene.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.Character;

namespace AirportNew.DutyFreeGoToShop
{
    public interface ICharacterController
    {
        ACharacter GetCharacter(FamilyEnum typeOfCharacter);
    }
}
