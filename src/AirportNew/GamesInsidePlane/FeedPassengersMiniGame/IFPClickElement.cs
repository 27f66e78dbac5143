/*
 * Tappable element in the feed-passengers game: it holds a wished product and an index, can be
 * made clickable or not, and is given an IFP_TapController whose ReceiveClickElementAndCheckIt
 * accepts this type.
 */
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFPClickElement
    {
        FP_ProductsEnum GetWish();
        int GetIndex();
        void SetWish(FP_ProductsEnum wish);
        void SetTapMiniGameController(IFP_TapController tapContorller);
        void ChangeIsCanClik(bool detector);
    }
}
