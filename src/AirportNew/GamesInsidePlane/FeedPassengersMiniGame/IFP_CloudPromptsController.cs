/*
 * Thought-cloud prompts for feed passengers: given a product list, a product-to-sprite dictionary
 * and the click elements to prompt on, it shows or hides passenger clouds and, separately, the
 * cloud with food.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_CloudPromptsController
    {
        void SetProducts(List<FP_ProductsEnum> productsEnum);
        void SetSpriteDictionary(Dictionary<FP_ProductsEnum, Sprite> spriteDictionary);
        void SetScriptsToPromptsClouds(List<AFPClickElement> elements);
        void ShowPassengerClouds();
        void HidePassengerClouds();
        void ShowCloudWithFood();
        void HideCloudWithFood();
    }
}
