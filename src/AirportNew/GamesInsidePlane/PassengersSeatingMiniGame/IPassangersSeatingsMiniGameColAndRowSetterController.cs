/*
 * Assigns colours and rows to chairs and returns them as a DataSalonContainer, the type
 * IPassengerSeatingMiniGameChairController.SetSchairsProperties takes.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPassangersSeatingsMiniGameColAndRowSetterController
    {
        void SetColorsAndRowToChairs();
        DataSalonContainer GetColorsAndRowsData();
    }
}
