/*
 * Gives a belt button the I_SM_FB_TapController whose click handlers take SM_FB_BeltButton.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_BeltButtonInitData
    {
        void InitTapController(I_SM_FB_TapController tapController);
    }
}
