/*
 * Carries the duty-free mini-game dialog to start. It can be changed after creation, so one
 * container can be reused for each next phrase.
 */
using AirportNew.AirportEnums.DialogsDutyFreeMiniGameEnum;

namespace AirportNew.TypeOfDialogEnumContainer
{
    public class DutyFreeMiniGameDialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private DialogsDutyFreeMiniGameEnum _typeOfDialog;

        /// <summary>
        /// A fresh container starts at INIT_PHRASE, so reading it before any set yields that phrase
        /// rather than the enum's default.
        /// </summary>
        public DutyFreeMiniGameDialogEnumContainer()
        {
            _typeOfDialog = DialogsDutyFreeMiniGameEnum.INIT_PHRASE;
        }

        public void SetDutyFreeDialogEnum(DialogsDutyFreeMiniGameEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public DialogsDutyFreeMiniGameEnum GetDutyFreeMiniGameDialogEnum()
        {
            return _typeOfDialog;
        }
    }
}
