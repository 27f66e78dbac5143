/*
 * Picks which three products appear on the trolley and fades their sprites in and out. OnAwake
 * builds the list of twelve products, pairs each by index with the serialized sprite list to make
 * a lookup, and fades the table renderers to transparent. ChangeFoods picks three products at
 * random and shows them. GetEnumTableProducts and GetSpriteDictionary expose that choice and the
 * lookup so other controllers can show matching sprites. The fade methods return the tween
 * duration so callers can wait for it.
 */
using System.Collections.Generic;
using DG.Tweening;
using FenveFen;
using UnityEngine;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_FoodController : ABaseController, IAwakable,IFP_FoodController
    {
        /// <summary>
        /// Must not be more than the number of table renderers or the twelve products, or the loops
        /// in ChangeFoods run out of range.
        /// </summary>
        private const int numProdOnTable = 3;

        [SerializeField] private List<Sprite> _products;
        [SerializeField] private List<SpriteRenderer> _spriteRenderersOnTable;

        private List<FP_ProductsEnum> _productsEnumContainer;
        private List<FP_ProductsEnum> _productsOnTableEnumContainer;

        private Dictionary<FP_ProductsEnum, Sprite> _spriteDictionary;
        
        public override void AssertVariables() { }

        public void OnAwake()
        {
            float duration = 0.3f;
            float value = 0f;
            
            _productsOnTableEnumContainer = new List<FP_ProductsEnum>();
            _spriteDictionary = new Dictionary<FP_ProductsEnum, Sprite>();
            
            // The _products sprites in the inspector must follow the same order as this enum list
            // and hold at least twelve entries; a shorter list throws, and extra sprites are
            // ignored.
            AnitAndFillProdEnumContainer();

            for (int i = 0; i < _productsEnumContainer.Count; i++)
            {
                _spriteDictionary.Add(_productsEnumContainer[i], _products[i]);
            }

            // The trolley products start invisible, fading to alpha 0 over 0.3 s.
            for (int i = 0; i < _spriteRenderersOnTable.Count; i++)
            {
                _spriteRenderersOnTable[i].DOFade(value, duration);
            }
        }

        public void ChangeFoods()
        {
            // Clearing keeps repeated calls from adding more entries. It is the same list object
            // that GetEnumTableProducts hands out, so holders of it see the new choice.
            _productsOnTableEnumContainer.Clear();
            // Only the first three entries of the shuffled result are used each round.
            var shuffleList = _productsEnumContainer.Shuffle();

            for (int i = 0; i < numProdOnTable; i++)
            {
                _productsOnTableEnumContainer.Add(shuffleList[i]);
            }

            for (int i = 0; i < _productsOnTableEnumContainer.Count; i++)
            {
                var enumValue = _productsOnTableEnumContainer[i];
                // Renderer i shows product i of the current choice.
                _spriteRenderersOnTable[i].sprite = _spriteDictionary[enumValue];
            }
        }

        /// <summary>
        /// Returns the fade length of 0.3 s so the caller can wait until the products are fully
        /// visible.
        /// </summary>
        public float ShowProductsOnTrolley()
        {
            float duration = 0.3f;
            float value = 1f;

            for (int i = 0; i < _spriteRenderersOnTable.Count; i++)
            {
                _spriteRenderersOnTable[i].DOFade(value, duration);
            }

            return duration;
        }

        public float FadeProductsOnTrolley()
        {
            float duration = 0.3f;
            float value = 0f;

            for (int i = 0; i < _spriteRenderersOnTable.Count; i++)
            {
                _spriteRenderersOnTable[i].DOFade(value, duration);
            }

            return duration;
        }
        
        /// <summary>
        /// Returns the live list, not a copy, so its contents change on the next ChangeFoods.
        /// </summary>
        public List<FP_ProductsEnum> GetEnumTableProducts() { return _productsOnTableEnumContainer; }
        public Dictionary<FP_ProductsEnum, Sprite> GetSpriteDictionary() { return _spriteDictionary; }
        
        private void AnitAndFillProdEnumContainer()
        {
            _productsEnumContainer = new List<FP_ProductsEnum>();
            
            _productsEnumContainer.Add(FP_ProductsEnum.AERATION);
            _productsEnumContainer.Add(FP_ProductsEnum.APPLE);
            _productsEnumContainer.Add(FP_ProductsEnum.BANANA);
            _productsEnumContainer.Add(FP_ProductsEnum.BREAD);
            _productsEnumContainer.Add(FP_ProductsEnum.CHEESE);
            _productsEnumContainer.Add(FP_ProductsEnum.CORN);
            _productsEnumContainer.Add(FP_ProductsEnum.HAM);
            _productsEnumContainer.Add(FP_ProductsEnum.PEAR);
            _productsEnumContainer.Add(FP_ProductsEnum.POTATO);
            _productsEnumContainer.Add(FP_ProductsEnum.SALAD);
            _productsEnumContainer.Add(FP_ProductsEnum.SAUSAGE);
            _productsEnumContainer.Add(FP_ProductsEnum.WATER);
        }
    }
}
