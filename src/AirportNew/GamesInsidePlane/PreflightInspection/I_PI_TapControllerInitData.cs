/*
 * Gives the inspection tap controller its PI_Intermediary and an IDialogController, the same pair
 * the dispatcher panel receives.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    using AirportNew.CommonInterfaces;

    public interface I_PI_TapControllerInitData
    {
        void InitIntermediary(PI_Intermediary intermediary);
        void InitDialogController(IDialogController dialogController);
    }
}
