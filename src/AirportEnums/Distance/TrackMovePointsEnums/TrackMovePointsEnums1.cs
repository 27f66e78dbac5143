/*
 * Enum of track movement targets: the X-ray screen, or leaving the game camera with or without
 * spawning a bag.
 */
namespace AirportEnums.Distance.TrackMovePointsEnums {
    public enum TrackMovePointsEnums1 {
        GoToXRayScreen,
        GoToOutOfGameCameraWithoutSpawnBag,
        GoToOutOfGameCameraAndSpawnBag,
        FinalGoToOutOfGameCameraCommon,
        GoToOutOfGameCameraAfterInspectionCommon
    }
}
