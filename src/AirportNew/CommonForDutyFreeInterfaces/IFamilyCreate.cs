/*
 * Factory contract that builds an ACharacter for a given FamilyEnum member.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.Character;

namespace AirportNew.CommonForDutyFreeInterfaces
{
    public interface IFamilyCreate
    {
        ACharacter CreateCharacter(FamilyEnum character);
    }
}
