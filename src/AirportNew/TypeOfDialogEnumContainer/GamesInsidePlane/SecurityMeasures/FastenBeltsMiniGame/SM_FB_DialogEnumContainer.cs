/*
 * Carries one fasten-belts dialog of the in-plane security measures. SetDialogEnum stores it,
 * GetDialogEnum returns it, and until it is set it holds the enum's default value.
 */
using AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame;

namespace AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public class SM_FB_DialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private SM_FB_DialogsEnum _typeOfDialog;

        public void SetDialogEnum(SM_FB_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public SM_FB_DialogsEnum GetDialogEnum()
        {
            return _typeOfDialog;
        }
    }
}
