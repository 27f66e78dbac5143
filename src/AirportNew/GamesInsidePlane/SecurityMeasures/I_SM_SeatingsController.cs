/*
 * Contract with one call that colours the seat backs.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_SeatingsController
    {
        void FillSeatingsBacksWithColor();
    }
}
