/*
 * Colours the seat backs and sets the seating at a passenger index to fastened.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_SeatingsController
    {
        void FillSeatingsBacksWithColor();
        void SetSeatingAnimationToFasten(int indexOfPassenger);
    }
}
