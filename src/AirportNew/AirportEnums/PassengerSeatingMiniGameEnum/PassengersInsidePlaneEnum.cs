/*
 * Two passenger kinds inside the plane: HIPPO (0) and STATIST (1).
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum
{
    public enum PassengersInsidePlaneEnum
    {
        HIPPO,
        STATIST,
    }
}
