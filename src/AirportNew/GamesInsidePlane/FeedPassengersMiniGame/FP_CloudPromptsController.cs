/*
 * Shows the feeding mini-game's speech clouds: one cloud over the table that holds food sprites,
 * and a set of clouds under the passengers. OnAwake stores the table cloud's scale, then shrinks
 * it and every passenger cloud to zero and hides the passenger clouds, so later show and hide
 * calls tween from that state. SetSpriteDictionary must be called before SetProducts, which looks
 * up each product's sprite and fills the food renderers by position. SetScriptsToPromptsClouds
 * pairs click elements with passenger clouds by index.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_CloudPromptsController : ABaseController, IAwakable,IFP_CloudPromptsController
    {
        [SerializeField] private SpriteRenderer _cloudOnTable;
        [SerializeField] private List<SpriteRenderer> _foodsSpritesRends;
        [SerializeField] private List<AFP_PromptObject> _cloudsUnderPassengers;

        private Vector3 _startScaleOfTableCloud;
        private Dictionary<FP_ProductsEnum, Sprite> _spriteDictionary;

        public override void AssertVariables() { }

        public void OnAwake()
        {
            // The scale is read before it is set to zero; otherwise ShowCloudWithFood would tween
            // back to zero and the cloud would never appear.
            _startScaleOfTableCloud = _cloudOnTable.transform.localScale;
            _cloudOnTable.transform.localScale = Vector3.zero;

            for (int i = 0; i < _cloudsUnderPassengers.Count; i++)
            {
                _cloudsUnderPassengers[i].OnAwake();
                _cloudsUnderPassengers[i].SetScaleToZero();
                _cloudsUnderPassengers[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The element list must not be longer than _cloudsUnderPassengers or indexing throws; if
        /// it is shorter, the remaining clouds keep their previous element.
        /// </summary>
        public void SetScriptsToPromptsClouds(List<AFPClickElement> elements)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                _cloudsUnderPassengers[i].SetActiveElement(elements[i]);
            }
        }

        /// <summary>
        /// Needs no more products than _foodsSpritesRends has renderers, and every product must be
        /// a key in the dictionary, or the lookup throws.
        /// </summary>
        public void SetProducts(List<FP_ProductsEnum> productsEnum)
        {
            for (int i = 0; i < productsEnum.Count; i++)
            {
                var enumValue = productsEnum[i];
                _foodsSpritesRends[i].sprite = _spriteDictionary[enumValue];
            }
        }

        public void SetSpriteDictionary(Dictionary<FP_ProductsEnum, Sprite> spriteDictionary)
        {
            _spriteDictionary = spriteDictionary;
        }

        public void ShowPassengerClouds()
        {
            foreach (var cloud in _cloudsUnderPassengers)
            {
                // Activation comes first because OnAwake deactivated the clouds, and the scale
                // tween would run on a hidden object.
                cloud.gameObject.SetActive(true);
                var startScale = cloud.GetStartScale();
                cloud.ChangeScaleWithCompleteTurnOn(startScale);
            }
        }

        public void HidePassengerClouds()
        {
            for (int i = 0; i < _cloudsUnderPassengers.Count; i++)
            {
                // Only clouds that are currently active are reset, so clouds that were never shown
                // are skipped; each one needs an Animator, because GetComponent otherwise returns
                // null.
                if (_cloudsUnderPassengers[i].gameObject.activeSelf)
                {
                    _cloudsUnderPassengers[i].GetComponent<Animator>().SetTrigger("Idle");
                    _cloudsUnderPassengers[i].ChangeScaleWithComplete(Vector3.zero);
                }
            }
        }

        public void ShowCloudWithFood()
        {
            // Both table-cloud tweens take one second and scale between zero and the scale saved
            // in OnAwake.
            _cloudOnTable.transform.DOScale(_startScaleOfTableCloud, 1f);
        }

        public void HideCloudWithFood()
        {
            _cloudOnTable.transform.DOScale(Vector3.zero, 1f);
        }
    }
}
