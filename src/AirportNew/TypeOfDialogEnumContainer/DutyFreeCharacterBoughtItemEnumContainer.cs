/*
 * Always carries the same bought-item dialog, DIALOG_ABOUT_FLY_AT_PLANE, set by the constructor.
 * With no setter, every instance names that one dialog for as long as it lives.
 */
using AirportNew.AirportEnums.DutyFreeCharacterBoughtItemEnum;

namespace AirportNew.TypeOfDialogEnumContainer
{
    public class DutyFreeCharacterBoughtItemEnumContainer : ITypeOfDialogEnumContainer
    {
        private DutyFreeCharacterBoughtItemEnum _typeOfDialog;

        public DutyFreeCharacterBoughtItemEnumContainer()
        {
            _typeOfDialog = DutyFreeCharacterBoughtItemEnum.DIALOG_ABOUT_FLY_AT_PLANE;
        }

        public DutyFreeCharacterBoughtItemEnum GetInDutyFreeCharacterBoughtItemDialogEnum()
        {
            return _typeOfDialog;
        }
    }
}
