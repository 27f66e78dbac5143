/*
 * Trolley food: ChangeFoods swaps the products, and the show and fade calls return a float time.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_FoodController
    {
        void ChangeFoods();
        float ShowProductsOnTrolley();
        float FadeProductsOnTrolley();
        /// <summary>
        /// The product list and sprite dictionary match the types that
        /// IFP_TapController.SetInfoTableProducts and the sprite setters take.
        /// </summary>
        List<FP_ProductsEnum> GetEnumTableProducts();
        Dictionary<FP_ProductsEnum, Sprite> GetSpriteDictionary();
    }
}
