/*
 * Tells the dispatcher panel whether the scene is entered a second time.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.I_ExportParams
{
    public interface I_PI_PanelDispatcherExportParams
    {
        void SetIsSceneEnteredSecondTime(bool boolValue);
    }
}
