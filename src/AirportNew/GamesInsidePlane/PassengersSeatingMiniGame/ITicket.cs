/*
 * Sets a ticket's ColorsEnum colour.
 */
using AirportNew.AirportEnums;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface ITicket 
    {
        void SetTicketColor(ColorsEnum color);
    }
}
