/*
 * Carries one duty-free dialog, fixed at construction and read back by GetDutyFreeDialogEnum. A
 * different dialog needs a new container.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.TypeOfDialogEnumContainer
{
    public class DutyFreeDialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private DialogsDutyFreeEnum _typeOfDialog;

        public DutyFreeDialogEnumContainer(DialogsDutyFreeEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public DialogsDutyFreeEnum GetDutyFreeDialogEnum()
        {
            return _typeOfDialog;
        }
    }
}
