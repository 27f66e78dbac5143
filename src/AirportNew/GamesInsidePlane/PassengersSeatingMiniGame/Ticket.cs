/*
 * Tints the ticket's sprite: SetTicketColor wraps the SpriteRenderer on the same GameObject in a
 * new ColorSetterHandler and applies the given color.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;
    using AirportEnums;
    using CommonInterfaces;

    public class Ticket : MonoBehaviour, ITicket
    {
        public Ticket()
        {
        }  
        
        
        public void SetTicketColor(ColorsEnum color)
        {
            var sprRender = GetComponent<SpriteRenderer>();

            var color32 = new ColorSetterHandler(sprRender);

            color32.SetColor(color);
        }
    }
}
