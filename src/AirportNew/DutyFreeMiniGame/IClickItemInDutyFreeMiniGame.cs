/*
 * Clickable shop item: it says whether it is the item to buy, and it receives a tap controller
 * whose ReceiveClickElementAndCheckIt accepts this item type.
 */
namespace AirportNew.DutyFreeMiniGame
{
    public interface IClickItemInDutyFreeMiniGame
    {
        bool IsThisElementNeedToBuy();
        void SetTapMiniGameController(IDutyFreeTapMiniGameController tapController);
    }
}
