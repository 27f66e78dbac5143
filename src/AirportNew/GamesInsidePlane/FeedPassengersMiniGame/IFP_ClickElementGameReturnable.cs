/*
 * Returns the feed-passengers tappable elements as IFPClickElement.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_ClickElementGameReturnable
    {
        List<IFPClickElement> GetTapableElements();
    }
}
