/*
 * Fills the seatings and switches the passenger at an index to the fastened animation.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_CharacterController
    {
        void FillSeatings();
        void SetPassengerAnimationToFasten(int indexOfPassenger);
    }
}
