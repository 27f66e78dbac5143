/*
 * Carries one security-measures dialog. The setter stores it, the getter returns it, and until it
 * is set it holds SM_DialogsEnum's default value.
 */
using AirportNew.AirportEnums.SecurityMeasuresEnum;

namespace AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures
{
    public class SM_DialogEnumContainer : ITypeOfDialogEnumContainer
    {
        private SM_DialogsEnum _typeOfDialog;

        public void SetSecurityMeasuresDialogEnum(SM_DialogsEnum dialog)
        {
            _typeOfDialog = dialog;
        }

        public SM_DialogsEnum GetSecurityMeasuresDialogEnum()
        {
            return _typeOfDialog;
        }
    }
}
