/*
 * Holds one PI_DialogsEnum value for dialog controllers. Until SetDialogEnum is called, the value
 * is the enum's default.
 */
using AirportNew.TypeOfDialogEnumContainer;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_DialogEnumContainer : ITypeOfDialogEnumContainer
	{
		private PI_DialogsEnum _typeOfDialog;

		public void SetDialogEnum(PI_DialogsEnum dialog)
		{
			_typeOfDialog = dialog;
		}

		public PI_DialogsEnum GetDialogEnum()
		{
			return _typeOfDialog;
		}
	}
}
