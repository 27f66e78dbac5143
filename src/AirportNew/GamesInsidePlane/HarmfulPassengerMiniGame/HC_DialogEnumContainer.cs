/*
 * Wraps one HC_DialogsEnum value as an ITypeOfDialogEnumContainer, the form that dialog
 * controllers take; the constructor sets the value and SetFP_DialogsEnum replaces it.
 */
using AirportNew.AirportEnums.HarmfulPassengerMiniGameEnum;
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_DialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private HC_DialogsEnum _typeOfDialog;

        public HC_DialogEnumContainer(HC_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public void SetFP_DialogsEnum(HC_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public HC_DialogsEnum GetHC_DialogsEnum()
        {
            return _typeOfDialog;
        }
    }
}
