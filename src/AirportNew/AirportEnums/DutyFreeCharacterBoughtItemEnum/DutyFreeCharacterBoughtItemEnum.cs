/*
 * Single dialog key for the scene with the character who bought an item.
 */
namespace AirportNew.AirportEnums.DutyFreeCharacterBoughtItemEnum
{
    public enum DutyFreeCharacterBoughtItemEnum
    {
        DIALOG_ABOUT_FLY_AT_PLANE,
    }
}
