/*
 * Carries two independent values. The dialog is required at construction and can be replaced
 * later, while the ticket colour is set on its own and never changes with the dialog.
 */
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;

namespace AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.PassengersSeatingMiniGame
{
    /// <summary>
    /// Holds the seating dialog to start and the colour of the ticket the stewardess names.
    /// </summary>
    public class PassengersSeatingMiniGameDialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private DialogsPassengerSeatingMiniGameEnum _typeOfDialog;
        /// <summary>
        /// Not set by the constructor: until SetColorOfTicket is called, it holds ColorsEnum's
        /// default value, whatever dialog the container carries.
        /// </summary>
        private ColorsEnum _colorOfTicket;

        public PassengersSeatingMiniGameDialogEnumContainer(DialogsPassengerSeatingMiniGameEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public void SetPassengerSeatingMiniGameEnum(DialogsPassengerSeatingMiniGameEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        /// <summary>
        /// Returns the seating dialog, which is the last value given either to the constructor or
        /// to SetPassengerSeatingMiniGameEnum.
        /// </summary>
        public DialogsPassengerSeatingMiniGameEnum GetDutyFreeMiniGameDialogEnum()
        {
            return _typeOfDialog;
        }

        public void SetColorOfTicket(ColorsEnum color)
        {
            _colorOfTicket = color;
        }

        public ColorsEnum GetColorOfTicket()
        {
            return _colorOfTicket;
        }
    }
}
