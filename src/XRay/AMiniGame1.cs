/*
 * Base state for the two X-ray bag mini-games. It holds the caller's UI image arrays, a pool of
 * common item sprites with their shadow twins, the slot components a round creates, and one
 * counter object that every slot of a round receives. Both constructors store the arrays and then
 * allocate fresh, empty collections.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using AirportEnums.XRay.GameWithBag;

namespace XRay {
    public class AMiniGame1 {

        /// <summary>
        /// One round creates fourteen slots: four forbidden-item slots, nine shadow slots and one
        /// extra panel slot. Subclasses compare the slot count against this value to decide whether
        /// to create a slot or reuse a stored one.
        /// </summary>
        protected const int countOfSlotsInGame = 14;

        protected ConstantsContainer constanst;
        protected ItemSprites1 itemSprites;

        protected Image[] commonPanelImages;
        protected Image[] imagesInsideBag;
        protected Image[] imagesOfForbiddendItems;

        /// <summary>
        /// Kept index-aligned with listOfShadowCommonSprites: entry i in both lists belongs to the
        /// same item, so every removal must hit both lists at the same index.
        /// </summary>
        protected List<Sprite> listOfSritest;
        protected List<Sprite> listOfShadowCommonSprites;

        protected List<SlotMiniGameXRay1> listOfSlotsInMiniGame;

        protected List<string> forbiddenThings;

        protected CounterOfCollecterThings counterOfCollecterThings;

        protected InfoAboutForbiddenThing1 nameOfForbiddenThing;

        protected int indexOfHomePetInArrayOfForbiddenImages;
        public AMiniGame1(ItemSprites1 itemSprites, Image[] commonPanelImages,
                                                    Image[] imagesInsideBag, Image[] imagesOfForbiddendItems, List<string> forbiddenThings) {
            this.itemSprites = itemSprites;

            this.commonPanelImages = commonPanelImages;
            this.imagesInsideBag = imagesInsideBag;
            this.imagesOfForbiddendItems = imagesOfForbiddendItems;
            this.forbiddenThings = forbiddenThings;

            InitVariables();
        }

        /// <summary>
        /// Leaves forbiddenThings null.
        /// </summary>
        public AMiniGame1(ItemSprites1 itemSprites, Image[] commonPanelImages,
                                                    Image[] imagesInsideBag, Image[] imagesOfForbiddendItems) {
            this.itemSprites = itemSprites;

            this.commonPanelImages = commonPanelImages;
            this.imagesInsideBag = imagesInsideBag;
            this.imagesOfForbiddendItems = imagesOfForbiddendItems;

            InitVariables();
        }

        protected void SetIndexOfHomePet() {
            // With int bounds Random.Range excludes the upper bound, so the result is 0 or 1.
            int randomIndex = Random.Range(0, 2);
            this.indexOfHomePetInArrayOfForbiddenImages = randomIndex;
        }

        protected void CommonLogicOfSettingImgForFiveAndTwoPlus() {
            // Appends rather than replaces, so the pools must be cleared between rounds.
            // shadowGameItemSprites must be at least as long as commonGameItemSprites.
            for(int i = 0; i < this.itemSprites.commonGameItemSprites.Length; i++) {
                listOfSritest.Add(itemSprites.commonGameItemSprites[i]);
                listOfShadowCommonSprites.Add(itemSprites.shadowGameItemSprites[i]);
            }
        }

        private void InitVariables() {
            this.listOfSritest = new List<Sprite>();
            this.listOfShadowCommonSprites = new List<Sprite>();
            this.constanst = ConstantsContainer.homePet;
            this.counterOfCollecterThings = new CounterOfCollecterThings();
            this.listOfSlotsInMiniGame = new List<SlotMiniGameXRay1>();
            this.nameOfForbiddenThing = new InfoAboutForbiddenThing1();
        }

        protected void AssertsVariables() {

        }
    }
}
