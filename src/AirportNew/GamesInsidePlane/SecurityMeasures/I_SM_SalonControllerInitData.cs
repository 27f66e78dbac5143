/*
 * Tells the salon controller whether the scene is entered a second time.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_SalonControllerInitData
    {
        void InitIsSceneEnteredSecondTime(bool boolValue);
    }
}
