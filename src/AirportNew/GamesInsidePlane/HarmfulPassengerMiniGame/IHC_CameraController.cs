/*
 * Moves the camera close or far, each call returning a float time.
 */
namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public interface IHC_CameraController
    {
        float CloseCamera();
        float FarCamera();
    }
}
