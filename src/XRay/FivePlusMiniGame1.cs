/*
 * Builds one round of a drag-and-drop X-ray game. Nine distinct common items go into the bag with
 * their shadows on a panel, and a forbidden item goes into the last bag image. Slots are created
 * for the forbidden panel and for each shadow, and each dragable element is bound to a slot that
 * shares the base class counter. InitGame drives the build and must run before
 * TurnOnForbiddenItemToActiveState; GetItemsBackAndDestroyMonoItemScript removes the added
 * components. ItemsScale is static, so it applies to every instance and must be set before
 * InitGame.
 */
using AirportEventsHandler;
using AirportEnums.XRay.GameWithBag;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace XRay {
    public class FivePlusMiniGame1 : AMiniGame1, System.IDisposable, IMiniGameInXRay1 {
        /// <summary>
        /// The loop stops at forbiddenThing (9), so bag images 0 to 8 get common items and image 9
        /// gets the forbidden one.
        /// </summary>
        private const int countOfDragbleThings = 10;
        private const int forbiddenThing = 9;
        private const int countOfForbiddenSlots = 4;

        private List<DragableElementMiniGameXRay1> litsOfDragableElements;
        private Transform crutchSortingPanel;
        private EventsHandler eventsHandler;
        private int indexOfForbiddenThing;

        /// <summary>
        /// Until ItemsScale is set this stays a zero vector, which would scale every placed image
        /// to nothing.
        /// </summary>
        private static Vector3 _itemsScale;

        public static Vector3 ItemsScale { set { _itemsScale = value; } } 

        public FivePlusMiniGame1(ItemSprites1 itemSprites, Image[] commonPanelImages,
                                                    Image[] imagesInsideBag, 
                                                    Image[] imagesOfForbiddendItems, 
                                                    Transform sortingPanel, 
                                                    List<string> forbiddenThings) :
                                                                    base(itemSprites, commonPanelImages, 
                                                                              imagesInsideBag, imagesOfForbiddendItems, forbiddenThings) {

            this.litsOfDragableElements = new List<DragableElementMiniGameXRay1>();
            this.crutchSortingPanel = sortingPanel;
            this.eventsHandler = new EventsHandler();

            this.AssertsVariables();
        }

        public void InitGame() {
            this.CommonLogicOfSettingImgForFiveAndTwoPlus();

            int  iteratorOne;

            ISizeSetter1 sizeSetter = new NewVersionSizeSetter();

            // The forbidden slots are added before any shadow slot, so they take
            // listOfSlotsInMiniGame positions 0 to 3, which SetIndex relies on.
            SetForbiddenSlotsExceptLast(sizeSetter);

            RectTransform size;
            for(iteratorOne = 0; iteratorOne < countOfDragbleThings; iteratorOne++) {

                if(iteratorOne == forbiddenThing) {
                    int indexOfForbiden = SetForbiddenItemInBag(sizeSetter);
                    SetForbiddenDragale(indexOfForbiden);
                    break;
                }

                // The pick comes only from sprites not yet used, because SetItemsShadowOnPanels
                // removes it afterwards; this keeps the nine items distinct. At least ten common
                // sprites are needed: nine here and one for the last panel image.
                int indexOfImg = UnityEngine.Random.Range(0, listOfSritest.Count);

                // Both calls must see the same indexOfImg before it is removed, so the bag image
                // is filled first and the shadow call removes the entry.
                DragableElementMiniGameXRay1 dragableElement = SetItemsInBag(out size, iteratorOne, indexOfImg, sizeSetter);
                SlotMiniGameXRay1 slot = SetItemsShadowOnPanels(size, iteratorOne, indexOfImg, sizeSetter);

                dragableElement.SetSlotAndInsideVariables(slot);
            }
            SetLastSizeInPanelAndListClean(out size, sizeSetter);
        }

        public void GetItemsBackAndDestroyMonoItemScript() {

            // Resets each element with StartState, then destroys only the component, leaving the
            // image GameObject in place.
            for(int i = this.litsOfDragableElements.Count - 1; i >= 0; i--) {
                this.litsOfDragableElements[i].StartState();
                UnityEngine.Object.Destroy(this.litsOfDragableElements[i]);
            }

            for(int i = 0; i < this.listOfSlotsInMiniGame.Count; i++) {
                UnityEngine.Object.Destroy(this.listOfSlotsInMiniGame[i]);
            }
        }

        public void TurnOnForbiddenItemToActiveState() {
            // Position 9 holds the forbidden element, because it is added after the nine common
            // ones.
            this.litsOfDragableElements[9].SetCanDoActionsUponSubjectOrNot(true);
            this.litsOfDragableElements[9].ActivatecRaycasts();
        }

        public InfoAboutForbiddenThing1 GetInfoAboutForbiddenThing() { return this.nameOfForbiddenThing; }

        private DragableElementMiniGameXRay1 SetItemsInBag(out RectTransform size, int iterator, int indexOfImg, ISizeSetter1 sizeSetter) {
            imagesInsideBag[iterator].sprite = this.listOfSritest[indexOfImg];
            size = imagesInsideBag[iterator].GetComponent<RectTransform>();

            DragableElementMiniGameXRay1 dragableElement;
            // On a fresh instance the list holds fewer than ten entries, so a new component is
            // created; a later round reuses the element stored at this index.
            if(this.litsOfDragableElements.Count < FivePlusMiniGame1.countOfDragbleThings) {
                dragableElement = FillingLitsOfDragableElementsIfIsEmpty(iterator);
            } else
                dragableElement = this.litsOfDragableElements[iterator];

            imagesInsideBag[iterator].SetNativeSize();
            size.localScale = _itemsScale;

            // The slot built for this index takes the same sprite name, which pairs the element
            // with its shadow slot.
            dragableElement.SetName(imagesInsideBag[iterator].sprite.name);

            imagesInsideBag[iterator].SetNativeSize();
            size.localScale = _itemsScale; 

            return dragableElement;
        }

        

        
        private void SetForbiddenDragale(int index) {
            DragableElementMiniGameXRay1 dragableElement = SetForbiddenThingAsDragableAndAddToLitsOfDragableElements();

            dragableElement.SetItemAsForbidden();
            dragableElement.SetName(this.itemSprites.forbiddenItemsSprites[index].name);

            // Stored so that GetInfoAboutForbiddenThing can report which forbidden item was
            // placed.
            this.nameOfForbiddenThing.SetNameOfForbiddenThing(dragableElement.GetName());

            int indexOfSlot = SetIndex(index);
            dragableElement.SetSlotAndInsideVariables(this.listOfSlotsInMiniGame[indexOfSlot]);
        }

        /// <summary>
        /// Maps a forbidden sprite index to a position in listOfSlotsInMiniGame, where position j
        /// is the slot on the parent of imagesOfForbiddendItems[j]. For example, index 2 returns 3,
        /// and both home-pet indices 0 and 1 return 0. The -1 branch is not reached, since
        /// SetForbiddenItemInBag returns only 0 to 4.
        /// </summary>
        private int SetIndex(int index) {
            switch(index) {
                case 0:
                    return 0;
                case 1:
                    return 0;
                case 2:
                    return 3;
                case 3:
                    return 2;
                case 4:
                    return 1;
                default:
                    return -1;
            }
        }

        private int SetForbiddenItemInBag(ISizeSetter1 sizeSetter) {
            int prev = 1;
            RectTransform size;

            // Random.Range(0, 5) gives 0 to 4. Both 0 and 1 map to the home-pet index, so the home
            // pet comes up with chance 2 in 5, and 2, 3 and 4 with 1 in 5 each. A pick is accepted
            // only if its name is not already in forbiddenThings, and it is then added, so a
            // caller reusing that list gets a different item each round. At least one of the four
            // candidate names must be absent, or the loop never ends.
            while(true) {
                int randomInt = UnityEngine.Random.Range(0, 5);
                if(randomInt <= prev)
                    indexOfForbiddenThing = this.indexOfHomePetInArrayOfForbiddenImages;
                else
                    indexOfForbiddenThing = randomInt;

                if(this.forbiddenThings.Contains(this.itemSprites.forbiddenItemsSprites[indexOfForbiddenThing].name) == false) {
                    this.forbiddenThings.Add(this.itemSprites.forbiddenItemsSprites[indexOfForbiddenThing].name);
                    break;
                }
            }

            imagesInsideBag[9].sprite = this.itemSprites.forbiddenItemsSprites[indexOfForbiddenThing];
            size = imagesInsideBag[9].GetComponent<RectTransform>();

            imagesInsideBag[9].SetNativeSize();
            // The sprite named bottleThree gets a fixed 0.6 scale instead of ItemsScale.
            if(imagesInsideBag[9].sprite.name == "bottleThree")
                size.localScale = new Vector3(0.6f, 0.6f, 1);
            else
                size.localScale = _itemsScale;

            return this.indexOfForbiddenThing;
        }

        private DragableElementMiniGameXRay1 FillingLitsOfDragableElementsIfIsEmpty(int iterator) {
            DragableElementMiniGameXRay1 dragableElement = imagesInsideBag[iterator].gameObject.AddComponent(typeof(DragableElementMiniGameXRay1)) as DragableElementMiniGameXRay1;
            this.litsOfDragableElements.Add(dragableElement);
            dragableElement.SetTmpCrutchSortingPanel(this.crutchSortingPanel);

            return dragableElement;
        }

        private DragableElementMiniGameXRay1 SetForbiddenThingAsDragableAndAddToLitsOfDragableElements() {
            DragableElementMiniGameXRay1 dragableElement = imagesInsideBag[9].gameObject.AddComponent(typeof(DragableElementMiniGameXRay1)) as DragableElementMiniGameXRay1;
            this.litsOfDragableElements.Add(dragableElement);
            dragableElement.SetTmpCrutchSortingPanel(this.crutchSortingPanel);

            return dragableElement;
        }

        private SlotMiniGameXRay1 SetItemsShadowOnPanels(RectTransform size, int iterator, int indexOfImg,  ISizeSetter1 sizeSetter) {
            this.commonPanelImages[iterator].sprite = this.listOfShadowCommonSprites[indexOfImg];
            size = this.commonPanelImages[iterator].GetComponent<RectTransform>();
            SlotMiniGameXRay1 slot;
            // During a first InitGame the list holds between 4 and 12 slots here, so a new slot is
            // always created.
            if(this.listOfSlotsInMiniGame.Count < countOfSlotsInGame)
                slot = FillingLitsOfSlotsElementsIfIsEmpty(iterator);
            else
                slot = this.listOfSlotsInMiniGame[iterator];

            commonPanelImages[iterator].SetNativeSize();
            size.localScale = _itemsScale;

            slot.SetName(this.imagesInsideBag[iterator].sprite.name);

            // Removing at the same index from both lists keeps the common and shadow sprites
            // aligned for the next random pick.
            this.listOfSritest.RemoveAt(indexOfImg);
            this.listOfShadowCommonSprites.RemoveAt(indexOfImg);

            return slot;
        }

        private SlotMiniGameXRay1 FillingLitsOfSlotsElementsIfIsEmpty(int iterator) {
            // The slot component goes on the parent of the panel image, not on the image itself.
            SlotMiniGameXRay1 slot = this.commonPanelImages[iterator].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
            this.listOfSlotsInMiniGame.Add(slot);

            slot.SetName(this.imagesInsideBag[iterator].sprite.name);

            slot.SetCounter(this.counterOfCollecterThings);

            return slot;
        }

        private void SetLastSizeInPanelAndListClean(out RectTransform size, ISizeSetter1 sizeSetter) {
            int indexOfImg = UnityEngine.Random.Range(0, this.listOfSritest.Count);
            // Unlike the other panel slots, this one sits on the image's own GameObject and is
            // named unknown, so no bag item shares its name. Its shadow is a random sprite left
            // over in the pool, and it is the fourteenth slot added.
            SlotMiniGameXRay1 lastSlot = this.commonPanelImages[9].gameObject.transform.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;

            size = this.commonPanelImages[9].GetComponent<RectTransform>();

            lastSlot.SetName("unknown");
            this.listOfSlotsInMiniGame.Add(lastSlot);

            this.commonPanelImages[9].sprite = this.listOfShadowCommonSprites[indexOfImg];

            commonPanelImages[9].SetNativeSize();
            size.localScale = _itemsScale;

            // Clearing lets the next InitGame refill the pools from scratch instead of appending
            // to leftovers.
            this.listOfSritest.Clear();
            this.listOfShadowCommonSprites.Clear();
        }

        private void SetForbiddenSlotsExceptLast(ISizeSetter1 sizeSetter) {
            // Picks 0 or 1. The extra slot below uses this value, and so does
            // SetForbiddenItemInBag when it draws 0 or 1.
            this.indexOfHomePetInArrayOfForbiddenImages = UnityEngine.Random.Range(0, 2);
     
            SlotMiniGameXRay1 slot;
            int sizeOfCollection = 4;
            // As i goes from 0 to 3 the names count down from forbiddenItemsSprites[4] to [1], so
            // list position 0 is named after index 4 and position 3 after index 1.
            for(int i = 0; i < countOfForbiddenSlots; i++) {
                slot = this.imagesOfForbiddendItems[i].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
                this.listOfSlotsInMiniGame.Add(slot);
                slot.SetName(this.itemSprites.forbiddenItemsSprites[sizeOfCollection--].name);
                slot.SetCounter(this.counterOfCollecterThings);

            }

            // Adds a second slot on the same parent as imagesOfForbiddendItems[0], named after the
            // home-pet sprite. This slot is not added to listOfSlotsInMiniGame.
            slot = this.imagesOfForbiddendItems[0].gameObject.transform.parent.gameObject.AddComponent(typeof(SlotMiniGameXRay1)) as SlotMiniGameXRay1;
            slot.SetName(this.itemSprites.forbiddenItemsSprites[indexOfHomePetInArrayOfForbiddenImages].name);
            slot.SetCounter(this.counterOfCollecterThings);

            this.imagesOfForbiddendItems[0].sprite = this.itemSprites.forbiddenShadowsItemsSprites[indexOfHomePetInArrayOfForbiddenImages];
            var sizTransform = this.imagesOfForbiddendItems[0].gameObject.GetComponent<RectTransform>();
            this.imagesOfForbiddendItems[0].SetNativeSize();
            sizTransform.localScale = _itemsScale;
        }

       
        public void Dispose() {
        }
    }
}
