/*
 * Chair side of the seating game: it takes the chair properties as a DataSalonContainer and
 * attaches tap scripts. It returns the chairs, their tap elements and the active click elements,
 * and it receives the two-plus flag.
 */
using System.Collections.Generic;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPassengerSeatingMiniGameChairController : ITypeOfGameSettable
    {
        List<Chair> GetChairs();
        List<IClickItemInPassengersSeatingMiniGame> GetTapElements();
        List<APassengerSeatingMiniGameClickElement> GetActiveElements();
        void SetSchairsProperties(DataSalonContainer properties);
        void SetTapScriptsToChairs();
    }
}
