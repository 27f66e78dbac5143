/*
 * Builds the same round layout as FivePlusMiniGame1, but with tapable elements. Nine distinct
 * common items fill bag images 0 to 8 with shadow slots on the panel, and the forbidden item fills
 * bag image 9. Four forbidden slots and one unknown panel slot complete the fourteen. Image sizes
 * come from a NewVersionSizeSetter keyed by sprite name rather than from native size and a scale.
 * The constructor passes no forbiddenThings list, and nothing here reads one. InitGame must run
 * before TurnOnForbiddenItemToActiveState.
 */
using AirportEventsHandler;
using System;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AirportEnums.XRay.GameWithBag;
using AirportEnums.XRay;

namespace XRay {
    public class TwoPlusMiniGame1 : AMiniGame1, System.IDisposable, IMiniGameInXRay1 {
        private const int countOfDragbleThings = 10;
        private const int forbiddenThing = 9;
        private const int countOfForbiddenSlots = 4;

        private List<TapableElementMiniGameXRay1> litsOfTapableElements;
        private Transform crutchSortingPanel;
        private EventsHandler eventsHandler;
        private int indexOfForbiddenThing;

        public TwoPlusMiniGame1(ItemSprites1 itemSprites, Image[] commonPanelImages,
                                                    Image[] imagesInsideBag,
                                                    Image[] imagesOfForbiddendItems,
                                                    Transform sortingPanel) :

                                                                base(itemSprites, commonPanelImages,
                                                                              imagesInsideBag, imagesOfForbiddendItems) {

            this.litsOfTapableElements = new List<TapableElementMiniGameXRay1>();
            this.crutchSortingPanel = sortingPanel;
            this.eventsHandler = new EventsHandler();

            this.AssertsVariables();
        }

        public void InitGame() {
            this.CommonLogicOfSettingImgForFiveAndTwoPlus();

            int iteratorOne;

            ISizeSetter1 sizeSetter = new NewVersionSizeSetter();

            // The forbidden slots are added first, at listOfSlotsInMiniGame positions 0 to 3,
            // which SetIndex relies on.
            SetForbiddenSlots(sizeSetter);

            RectTransform size;
            for(iteratorOne = 0; iteratorOne < countOfDragbleThings; iteratorOne++) {

                if(iteratorOne == forbiddenThing) {
                    int indexOfForbiden = SetForbiddenItemInBag(sizeSetter);
                    SetForbiddenTapable(indexOfForbiden);
                    break;
                }

                // The pick comes only from unused sprites, because SetItemsShadowOnPanels removes
                // it afterwards. Ten common sprites are needed: nine for the loop and one for the
                // last panel image.
                int indexOfImg = UnityEngine.Random.Range(0, listOfSritest.Count);

                TapableElementMiniGameXRay1 dragableElement = SetItemsInBag(out size, iteratorOne, indexOfImg, sizeSetter);
                SlotMiniGameXRay1 slot = SetItemsShadowOnPanels(size, iteratorOne, indexOfImg, sizeSetter);

                // The slot is built from the same indexOfImg and named after this bag sprite,
                // which pairs the element with its shadow slot.
                dragableElement.SetSlot(slot);
            }
            SetLastSizeInPanelAndListClean(out size, sizeSetter);
        }

        public void GetItemsBackAndDestroyMonoItemScript() {

            // Resets each element with StartState, then destroys only the component, not its
            // GameObject.
            for(int i = this.litsOfTapableElements.Count - 1; i >= 0; i--) {
                this.litsOfTapableElements[i].StartState();
                UnityEngine.Object.Destroy(this.litsOfTapableElements[i]);
            }

            for(int i = 0; i < this.listOfSlotsInMiniGame.Count; i++) {
                UnityEngine.Object.Destroy(this.listOfSlotsInMiniGame[i]);
            }
        }

        public void TurnOnForbiddenItemToActiveState() {
            // Position 9 is the forbidden element, added after the nine common ones.
            this.litsOfTapableElements[9].SetCanDoActionsUponSubjectOrNot(true);
            this.litsOfTapableElements[9].ActivatecRaycasts();
        }

        public InfoAboutForbiddenThing1 GetInfoAboutForbiddenThing() { return this.nameOfForbiddenThing; }

    
        private TapableElementMiniGameXRay1 SetItemsInBag(out RectTransform size, int iterator, int indexOfImg, ISizeSetter1 sizeSetter) {
            imagesInsideBag[iterator].sprite = this.listOfSritest[indexOfImg];
            size = imagesInsideBag[iterator].GetComponent<RectTransform>();
            // A new component is added on every call, with no reuse check against the list.
            TapableElementMiniGameXRay1 dragableElement = FillingLitsOfDragableElementsIfIsEmpty(iterator);
            // The bag image is sized by the common sprite's name; the panel image below is sized
            // by the shadow sprite's name.
            size.sizeDelta = sizeSetter.GetSizeOfCommonItem(imagesInsideBag[iterator].sprite.name);
            dragableElement.SetName(imagesInsideBag[iterator].sprite.name);

            return dragableElement;
        }


        private void SetForbiddenTapable(int index) {
            TapableElementMiniGameXRay1 dragableElement = SetForbiddenThingAsDragableAndAddToLitsOfDragableElements();

            dragableElement.SetItemAsForbidden();
            // This path never calls SetNameOfForbiddenThing, so GetInfoAboutForbiddenThing returns
            // the object as InitVariables created it.
            dragableElement.SetName(this.itemSprites.forbiddenItemsSprites[index].name);
            int indexOfSlot = SetIndex(index);
            dragableElement.SetSlot(this.listOfSlotsInMiniGame[indexOfSlot]);
        }

        /// <summary>
        /// Maps a forbidden sprite index to a position in listOfSlotsInMiniGame. For example, index
        /// 3 returns 1, the slot on the parent of imagesOfForbiddendItems[2], which is named after
        /// forbiddenItemsSprites[3]. Indices 0 and 1 return 3, the home-pet slot. The -1 branch is
        /// not reached, since only 0 to 4 are drawn.
        /// </summary>
        private int SetIndex(int index) {
            switch(index) {
                case 0:
                    return 3;
                case 1:
                    return 3;
                case 2:
                    return 0;
                case 3:
                    return 1;
                case 4:
                    return 2;
                default:
                    return -1;
            }
        }

        private int SetForbiddenItemInBag(ISizeSetter1 sizeSetter) {
            int prev = 1;
            RectTransform size;

           
                // One draw with no retry. Results 0 and 1 both give the home-pet index, so the
                // home pet comes up with chance 2 in 5, and indices 2, 3 and 4 with 1 in 5 each.
                int randomInt = UnityEngine.Random.Range(0, 5);
                if(randomInt <= prev)
                    indexOfForbiddenThing = this.indexOfHomePetInArrayOfForbiddenImages;
                else
                    indexOfForbiddenThing = randomInt;
            

            imagesInsideBag[9].sprite = this.itemSprites.forbiddenItemsSprites[indexOfForbiddenThing];
            size = imagesInsideBag[9].GetComponent<RectTransform>();

            size.sizeDelta = sizeSetter.GetSizeOfCommonItem(this.itemSprites.forbiddenItemsSprites[indexOfForbiddenThing].name);
            return this.indexOfForbiddenThing;
        }


        private TapableElementMiniGameXRay1 FillingLitsOfDragableElementsIfIsEmpty(int iterator) {
            TapableElementMiniGameXRay1 dragableElement = imagesInsideBag[iterator].gameObject.AddComponent(typeof(TapableElementMiniGameXRay1)) as TapableElementMiniGameXRay1;
            this.litsOfTapableElements.Add(dragableElement);
            dragableElement.SetTmpCrutchSortingPanel(this.crutchSortingPanel);

            return dragableElement;
        }

        private TapableElementMiniGameXRay1 SetForbiddenThingAsDragableAndAddToLitsOfDragableElements() {
            TapableElementMiniGameXRay1 dragableElement = imagesInsideBag[9].gameObject.AddComponent(typeof(TapableElementMiniGameXRay1)) as TapableElementMiniGameXRay1;
            this.litsOfTapableElements.Add(dragableElement);
            dragableElement.SetTmpCrutchSortingPanel(this.crutchSortingPanel);

            return dragableElement;
        }

        private SlotMiniGameXRay1 SetItemsShadowOnPanels(RectTransform size, int iterator, int indexOfImg, ISizeSetter1 sizeSetter) {
            this.commonPanelImages[iterator].sprite = this.listOfShadowCommonSprites[indexOfImg];
            size = this.commonPanelImages[iterator].GetComponent<RectTransform>();
            SlotMiniGameXRay1 slot;
            // During a first InitGame the list holds between 4 and 12 slots here, so a new slot is
            // always created.
            if(this.listOfSlotsInMiniGame.Count < countOfSlotsInGame)
                slot = FillingLitsOfSlotsElementsIfIsEmpty(iterator);
            else
                slot = this.listOfSlotsInMiniGame[iterator];

            size.sizeDelta = sizeSetter.GetSizeOfCommonItem(this.commonPanelImages[iterator].sprite.name);
            slot.SetName(this.imagesInsideBag[iterator].sprite.name);

            // Removing at the same index from both lists keeps the common and shadow sprites
            // aligned.
            this.listOfSritest.RemoveAt(indexOfImg);
            this.listOfShadowCommonSprites.RemoveAt(indexOfImg);

            return slot;
        }

        private SlotMiniGameXRay1 FillingLitsOfSlotsElementsIfIsEmpty(int iterator) {
            // The slot component goes on the parent of the panel image, and it shares the single
            // counter with every other slot.
            SlotMiniGameXRay1 slot = this.commonPanelImages[iterator].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
            this.listOfSlotsInMiniGame.Add(slot);

            slot.SetName(this.imagesInsideBag[iterator].sprite.name);

            slot.SetCounter(this.counterOfCollecterThings);

            return slot;
        }

        private void SetLastSizeInPanelAndListClean(out RectTransform size, ISizeSetter1 sizeSetter) {
            int indexOfImg = UnityEngine.Random.Range(0, this.listOfSritest.Count);
            // This slot sits on the image's own GameObject rather than its parent, and it is named
            // unknown, so no bag item carries its name. It becomes the fourteenth slot.
            SlotMiniGameXRay1 lastSlot = this.commonPanelImages[9].gameObject.transform.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;

            size = this.commonPanelImages[9].GetComponent<RectTransform>();

            lastSlot.SetName("unknown");
            this.listOfSlotsInMiniGame.Add(lastSlot);

            this.commonPanelImages[9].sprite = this.listOfShadowCommonSprites[indexOfImg];

            this.commonPanelImages[9].sprite = this.listOfShadowCommonSprites[indexOfImg];
            size.sizeDelta = sizeSetter.GetSizeOfCommonItem(this.commonPanelImages[9].sprite.name);

            // Emptied so that the next InitGame refills both pools without leftovers.
            this.listOfSritest.Clear();
            this.listOfShadowCommonSprites.Clear();
        }

        private void SetForbiddenSlots(ISizeSetter1 sizeSetter) {
            // Picks 0 or 1, for both the home-pet slot and the forbidden draw.
            this.indexOfHomePetInArrayOfForbiddenImages = UnityEngine.Random.Range(0, 2);

            SlotMiniGameXRay1 slot;
            int sizeOfCollection = 2;
            // As i runs 3, 2, 1 the names rise from forbiddenItemsSprites[2] to [4]. List position
            // 0 is on imagesOfForbiddendItems[3] with name 2, position 1 is on image 2 with name
            // 3, and position 2 is on image 1 with name 4.
            for(int i = 3; i > 0; i--) {
                slot = this.imagesOfForbiddendItems[i].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
                this.listOfSlotsInMiniGame.Add(slot);
                slot.SetName(this.itemSprites.forbiddenItemsSprites[sizeOfCollection++].name);
                slot.SetCounter(this.counterOfCollecterThings);

            }

            slot = this.imagesOfForbiddendItems[0].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
            slot.SetName(this.itemSprites.forbiddenItemsSprites[indexOfHomePetInArrayOfForbiddenImages].name);
            slot.SetCounter(this.counterOfCollecterThings);
            // Added fourth, at position 3, which SetIndex returns for home-pet indices 0 and 1.
            this.listOfSlotsInMiniGame.Add(slot);

            this.imagesOfForbiddendItems[0].sprite = this.itemSprites.forbiddenShadowsItemsSprites[indexOfHomePetInArrayOfForbiddenImages];
        }
        
        public void Dispose() {
        }
    }
}
