/*
 * Contract with one call that fills the seatings.
 */
namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_CharacterController
    {
        void FillSeatings();
    }
}
