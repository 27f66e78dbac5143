/*
 * Chair side of the feed-passengers game, reusing Chair from the seating game: it takes chair
 * colours, sprites and the two-plus flag, and it attaches tap scripts to the chairs.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_ChairController
    {
        List<Chair> GetChairs();
        void SetColorToChairs(ColorsEnum[] colors);
        /// <summary>
        /// Same dictionary type that IFP_FoodController.GetSpriteDictionary returns and
        /// IFP_CloudPromptsController also accepts.
        /// </summary>
        void SetSpriteDictionary(Dictionary<FP_ProductsEnum, Sprite> spriteDictionary);
        void SetIsTwoPlusChosen(bool detector);
        void SetTapScriptsToChairs();
        /// <summary>
        /// Returns the chair taps as IFPClickElement, the type IFP_TapController checks.
        /// </summary>
        List<IFPClickElement> GetTapElements();
    }
}
