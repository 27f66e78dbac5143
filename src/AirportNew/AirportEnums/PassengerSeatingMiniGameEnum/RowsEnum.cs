/*
 * Seat rows by camera distance, taken as an array by SetCharactersToChairs.
 */
namespace AirportNew.AirportEnums.PassengerSeatingMiniGameEnum
{
    public enum RowsEnum
    {
        FAR_CAMERA_ROW,
        CLOSE_CAMERA_ROW
    }
}
