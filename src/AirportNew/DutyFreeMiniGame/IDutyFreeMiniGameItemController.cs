/*
 * Item side of the duty-free mini game: it sets up the items to buy from the parameters carried
 * between the two duty-free scenes. It exposes the click elements and the name of the item to buy,
 * and it turns clicking off and on.
 */
using System.Collections.Generic;
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeGoToShop;

namespace AirportNew.DutyFreeMiniGame
{
    /// <summary>
    /// Through ITypeOfGameSettable it also receives the two-plus flag.
    /// </summary>
    public interface IDutyFreeMiniGameItemController : ITypeOfGameSettable
    {
        void InitializeItemsToBuy(ParametrsBetweenDutyFreeAndDutyFreeMiniGame param);
        List<ADutyFreeMiniGameClickElement> GetInteractingElements();
        string GetNameOfItemNeedToBuy();
        void TurnOfClickableElements();
        void TurnOnClickableElements();
    }
}
