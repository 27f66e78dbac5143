/*
 * Tells the tap controller whether the scene is entered a second time.
 */
namespace AirportNew.GamesInsidePlane.PreflightInspection.I_ExportParams
{
    public interface I_PI_TapControllerExportParams
    {
        void SetIsSceneEnteredSecondTimeExport(bool boolValue);
    }
}
