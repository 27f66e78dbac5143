/*
 * Builds one round of the X-ray bag puzzle. Nine random regular items go into the bag, each paired
 * with a shadow slot on the common panel. A tenth bag spot gets a forbidden item, whose slot is
 * one of four built on the forbidden panel. InitGame runs the steps in order: forbidden slots,
 * regular items with their shadows, the forbidden item, then a decoy shadow on the last common
 * spot. listOfSritest and listOfShadowCommonSprites stay index-aligned and shrink as sprites are
 * used, and every placed image copies the static scale set through ItemsScale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace XRay
{
	public class TwoPlusMiniGameNewVersion : AMiniGame1, System.IDisposable, IMiniGameInXRay1
	{
		private const int						countOfDragbleThings = 10;
		/// <summary>
		/// Bag index 9 always holds the forbidden item. It is added after the nine regular
		/// draggables, so it is also element 9 of litsOfTapableElements, which
		/// TurnOnForbiddenItemToActiveState relies on.
		/// </summary>
		private const int						forbiddenThing = 9;
		private const int						countOfForbiddenSlots = 4;

		private List<DragableElementMiniGameXRayTwoPlus1> 	litsOfTapableElements;
		private Transform crutchSortingPanel;
		private AirportEventsHandler.EventsHandler eventsHandler;

		private int indexOfForbiddenThing;

		private static Vector3 					_itemsScale;

		public TwoPlusMiniGameNewVersion(ItemSprites1 itemSprites,
						 Image[] commonPanelImages, 
						 Image[] imagesInsideBag, 
						 Image[] imagesOfForbiddendItems,
						 Transform sortingPanel,
						 List<string> forbiddenThings) : base(itemSprites,
						 										commonPanelImages, 
						 										imagesInsideBag,
						 										imagesOfForbiddendItems,
						 										forbiddenThings)
		{
			litsOfTapableElements = new List<DragableElementMiniGameXRayTwoPlus1>();
			crutchSortingPanel = sortingPanel;
			eventsHandler = new AirportEventsHandler.EventsHandler();
			this.forbiddenThings = forbiddenThings;
			AssertsVariables();
		}
		
		public static Vector3 ItemsScale { set { _itemsScale = value; } }

		public void InitGame()
		{
			CommonLogicOfSettingImgForFiveAndTwoPlus();

			int i;
			ISizeSetter1 sizeSetter = new NewVersionSizeSetter();

			// Must run before SetForbiddenItemInBag, which reads the pet index chosen here.
			SetForbiddenSlots(sizeSetter);

			RectTransform size;

			for(i = 0; i < countOfDragbleThings; i++)
			{
				if(i == forbiddenThing)
				{
					var indexForDote = SetForbiddenItemInBag(sizeSetter);
					SetForbiddenTapable(indexForDote);
					break;
				}

				// Random.Range with ints excludes the upper bound, so the index is valid. Nine
				// picks here plus one for the decoy mean both sprite lists need at least ten
				// entries.
				var randomizer = Random.Range(0, listOfSritest.Count);

				var dragableElement = SetItemsInBag(out size, i, randomizer, sizeSetter);

				// The same random index is used for the shadow, so bag item and shadow come from
				// the same position in the aligned lists. Both entries are then removed, so no
				// item repeats.
				var slotInMiniGame = SetItemsShadowOnPanels(size, i, randomizer, sizeSetter) ; 

				dragableElement.SetSlotAndInsideVariables(slotInMiniGame);
			}

			SetLastSizeInPanelAndListClean(out size, sizeSetter);

		}

		/// <summary>
		/// Each draggable is restored to its start state before its component is removed;
		/// Object.Destroy takes effect at the end of the frame.
		/// </summary>
		public void GetItemsBackAndDestroyMonoItemScript()
		{
			for(int i = litsOfTapableElements.Count - 1; i >= 0; i--)
			{
				litsOfTapableElements[i].StartState();
				Object.Destroy(litsOfTapableElements[i]);
			}

			for(int i = 0; i < listOfSlotsInMiniGame.Count; i++)
				Object.Destroy(listOfSlotsInMiniGame[i]);
		}

		public void TurnOnForbiddenItemToActiveState()
		{
			
			litsOfTapableElements[forbiddenThing].SetCanDoActionsUponSubjectOrNot(true);
			litsOfTapableElements[forbiddenThing].ActivatecRaycasts();
		}

		public InfoAboutForbiddenThing1 GetInfoAboutForbiddenThing()
		{
			return nameOfForbiddenThing;
		}

		private DragableElementMiniGameXRayTwoPlus1 SetItemsInBag(out RectTransform size, int iterator, int indexOfImg, ISizeSetter1 sizeSetter)
		{
			imagesInsideBag[iterator].sprite = listOfSritest[indexOfImg];
			size = imagesInsideBag[iterator].GetComponent<RectTransform>(); 

			DragableElementMiniGameXRayTwoPlus1 dragableElementInBag =
																FillingLitsOfDragableElementsIfIsEmpty(iterator);
			dragableElementInBag.SetName(imagesInsideBag[iterator].sprite.name);

			
			imagesInsideBag[iterator].SetNativeSize();
			size.localScale = _itemsScale;

			return dragableElementInBag;
		}

		private void SetForbiddenTapable(int index)
		{
			var forbiddenTapable =	SetForbiddenThingAsDragableAndAddToLitsOfDragableElements();
			forbiddenTapable.SetItemAsForbidden();
			forbiddenTapable.SetName(itemSprites.forbiddenItemsSprites[index].name);
			nameOfForbiddenThing.SetNameOfForbiddenThing(forbiddenTapable.GetName());
			int ind = SetIndex(index);
			forbiddenTapable.SetSlotAndInsideVariables(listOfSlotsInMiniGame[ind]);
		}

		/// <summary>
		/// Maps a forbidden sprite index to a position in listOfSlotsInMiniGame, following the
		/// order SetForbiddenSlots appends in: sprites 2, 3 and 4 at positions 0, 1 and 2, and the
		/// shared pet/equipment slot at 3. For example, sprite 4 links to position 2, the slot on
		/// imagesOfForbiddendItems[1].
		/// </summary>
		private int SetIndex(int index)
		{
			switch(index)
			{
				case 0: return 3;
				case 1: return 3;
				case 2: return 0;
				case 3: return 1;
				case 4: return 2;
				default: return -1;

			}
		}

		private int SetForbiddenItemInBag(ISizeSetter1 sizeSetter)
		{
			const int chanseToHomePetBeBetterThanEqupment = 1;

			while(true)
			{
				// Draws 0 to 4. Values 0 and 1 (two chances in five) both pick this round's
				// pet/equipment sprite, while 2, 3 and 4 pick that sprite directly, so the chosen
				// item always has a slot.
				var randomizer = Random.Range(0, countOfForbiddenSlots + 1);

				if(randomizer <= chanseToHomePetBeBetterThanEqupment)
					indexOfForbiddenThing = indexOfHomePetInArrayOfForbiddenImages;
				else
					indexOfForbiddenThing = randomizer;

				// Redraws until the sprite's name is not yet in forbiddenThings, then records it
				// so later rounds sharing that list get a different item.
				if(!forbiddenThings.Contains(itemSprites.forbiddenItemsSprites[indexOfForbiddenThing].name)) 
				{
					forbiddenThings.Add(itemSprites.forbiddenItemsSprites[indexOfForbiddenThing].name);
					break;
				}
			}
				
			imagesInsideBag[forbiddenThing].sprite = itemSprites.forbiddenItemsSprites[indexOfForbiddenThing];
			imagesInsideBag[forbiddenThing].SetNativeSize();
				     
			var forbiddenSmallImageSize = imagesInsideBag[forbiddenThing].GetComponent<RectTransform>();
			if(imagesInsideBag[forbiddenThing].sprite.name == "bottleThree")
				forbiddenSmallImageSize.localScale = new Vector3(0.6f, 0.6f, 1 );
			else
				forbiddenSmallImageSize.localScale = _itemsScale;

			return indexOfForbiddenThing;
		}

		private DragableElementMiniGameXRayTwoPlus1 FillingLitsOfDragableElementsIfIsEmpty(int iterator)
		{
			DragableElementMiniGameXRayTwoPlus1 dragableTapable
	 								=  imagesInsideBag[iterator].gameObject.AddComponent<DragableElementMiniGameXRayTwoPlus1>();
			litsOfTapableElements.Add(dragableTapable);
			dragableTapable.SetTmpCrutchSortingPanel(crutchSortingPanel);

			return dragableTapable;
		}

		private DragableElementMiniGameXRayTwoPlus1 SetForbiddenThingAsDragableAndAddToLitsOfDragableElements()
		{
			var forbiddenTapable = imagesInsideBag[forbiddenThing].gameObject.AddComponent<DragableElementMiniGameXRayTwoPlus1>();
			litsOfTapableElements.Add(forbiddenTapable);
			forbiddenTapable.SetTmpCrutchSortingPanel(crutchSortingPanel);

			return forbiddenTapable;
		}

		private SlotMiniGameXRay1 SetItemsShadowOnPanels(RectTransform size, int iterator, int indexOfImg, ISizeSetter1 sizeSetter)
		{
			commonPanelImages[iterator].sprite = listOfShadowCommonSprites[indexOfImg];
			size = commonPanelImages[iterator].GetComponent<RectTransform>();

			SlotMiniGameXRay1 slotInMiniGame;

			// In a fresh round the list grows here from 4 forbidden slots to 13, so every call
			// takes the creating branch.
			if(listOfSlotsInMiniGame.Count < 14)
			{
				slotInMiniGame = FillingLitsOfSlotsElementsIfIsEmpty(iterator);
			}
			else
			{
				slotInMiniGame = listOfSlotsInMiniGame[iterator];
			}

			
			commonPanelImages[iterator].SetNativeSize();
			size.localScale = _itemsScale;
			slotInMiniGame.SetName(imagesInsideBag[iterator].sprite.name);

			listOfSritest.RemoveAt(indexOfImg);
			listOfShadowCommonSprites.RemoveAt(indexOfImg);

			return slotInMiniGame;
		}

		private SlotMiniGameXRay1 FillingLitsOfSlotsElementsIfIsEmpty(int iterator)
		{
			var slot = commonPanelImages[iterator].gameObject.transform.parent.gameObject.AddComponent<SlotMiniGameXRay1>();
			listOfSlotsInMiniGame.Add(slot);
			slot.SetName(imagesInsideBag[iterator].sprite.name);
			slot.SetCounter(counterOfCollecterThings);

			return slot;
		}

		private void SetLastSizeInPanelAndListClean(out RectTransform size, ISizeSetter1 sizeSetter)
		{
			// Picks from the shadows left after the nine removals, so the decoy is never the
			// shadow of a regular item in this bag.
			var randomizer = Random.Range(0, listOfSritest.Count);

			// Unlike the other slots, this one sits on the image itself, is named "unknown" and gets
			// no counter; it goes into listOfSlotsInMiniGame so that the round's end removes it.
			var lastSlot = commonPanelImages[forbiddenThing].gameObject.transform.gameObject.AddComponent<SlotMiniGameXRay1>();

			size = commonPanelImages[forbiddenThing].GetComponent<RectTransform>();

			lastSlot.SetName("unknown");
			listOfSlotsInMiniGame.Add(lastSlot);

			commonPanelImages[forbiddenThing].sprite = listOfShadowCommonSprites[randomizer];

            commonPanelImages[forbiddenThing].SetNativeSize();
			size.localScale = _itemsScale;			

			listOfSritest.Clear();
			listOfShadowCommonSprites.Clear();
		}

		private void SetForbiddenSlots(ISizeSetter1 sizeSetter)
		{	
			int counterOfForbiddenImages = 2;
			// Yields 0 or 1 (upper bound excluded), which decides the sprite owning the slot on
			// imagesOfForbiddendItems[0] this round.
			indexOfHomePetInArrayOfForbiddenImages = Random.Range(0,2);

			// Walks images 3, 2, 1 while naming slots after sprites 2, 3, 4, so image 3 holds
			// sprite 2 and image 1 holds sprite 4. The pet/equipment slot is appended last.
			for(int i = 3; i >= 1; --i)
			{
				var slotMiniGameXRay = imagesOfForbiddendItems[i].gameObject.transform.parent.gameObject.AddComponent<SlotMiniGameXRay1>();
				listOfSlotsInMiniGame.Add(slotMiniGameXRay);
				slotMiniGameXRay.SetName(itemSprites.forbiddenItemsSprites[counterOfForbiddenImages++].name);
				slotMiniGameXRay.SetCounter(counterOfCollecterThings);
			}
			
			var slotMiniGameXRayForHomePetOrEquipment = imagesOfForbiddendItems[0].gameObject.transform.parent.gameObject.AddComponent<SlotMiniGameXRay1>();
			slotMiniGameXRayForHomePetOrEquipment.SetName(itemSprites.forbiddenItemsSprites[indexOfHomePetInArrayOfForbiddenImages].name);
			slotMiniGameXRayForHomePetOrEquipment.SetCounter(counterOfCollecterThings);
			listOfSlotsInMiniGame.Add(slotMiniGameXRayForHomePetOrEquipment);


			imagesOfForbiddendItems[0].sprite = itemSprites.forbiddenShadowsItemsSprites[indexOfHomePetInArrayOfForbiddenImages];
			imagesOfForbiddendItems[0].SetNativeSize();
			var forbiddenSmallImageSize = imagesOfForbiddendItems[0].GetComponent<RectTransform>();

			forbiddenSmallImageSize.localScale = _itemsScale;
		}

		public void Dispose()
		{

		}
	}
}
