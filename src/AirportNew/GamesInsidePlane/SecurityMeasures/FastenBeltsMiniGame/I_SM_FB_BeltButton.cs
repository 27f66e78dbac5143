/*
 * Sets a belt button to fastened or unfastened.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_BeltButton
    {
        void SetBeltButtonAsFasten();
        void SetBeltButtonAsUnfasten();
    }
}
