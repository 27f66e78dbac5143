/*
 * Wraps one FP_DialogsEnum value as an ITypeOfDialogEnumContainer, the form that dialog
 * controllers take in StartDialog and GetDialog; the constructor sets the value and the setter
 * replaces it.
 */
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FB_DialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private FP_DialogsEnum _typeOfDialog;

        public FB_DialogEnumContainer(FP_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public void SetFP_DialogsEnum(FP_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public FP_DialogsEnum GetFP_DialogsEnum()
        {
            return _typeOfDialog;
        }
    }
}
