/*
 * Receives tapped IFPClickElement items to check and the table product list. The two SetAction
 * overloads take callbacks, one with an int argument and one without.
 */
using System;
using System.Collections.Generic;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_TapController
    {
        void SetInfoTableProducts(List<FP_ProductsEnum> products);
        void ReceiveClickElementAndCheckIt(IFPClickElement clickElement);
        void SetAction(Action<int> action);
        void SetAction(Action action);
    }
}
