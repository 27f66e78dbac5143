/*
 * The four characters that IFamilyCreate and ICharacterController take when creating or looking up
 * an ACharacter.
 */
namespace AirportNew.AirportEnums.DialogsDutyFreeEnum
{
    public enum FamilyEnum
    {
        HIPPO_MAMA,
        HIPPO_PAPA,
        GEORGE,
        PEPPA
    }
}
