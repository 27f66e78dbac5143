/*
 * Fills the duty-free shelf with item sprites and decides which item the current family member
 * wants. On the first call it builds a list of 13 distinct sprites: one wanted item per family
 * type plus random fillers. It then shuffles that list, picks the target from the current
 * character's items, and creates a two-plus or five-plus setter. Every call then has that setter
 * place the items. The clickable elements come from the setter, so they exist only after the first
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonForDutyFreeInterfaces;
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeGoToShop;
using UnityEngine;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using Random = UnityEngine.Random;

namespace AirportNew.DutyFreeMiniGame
{
	public class DutyFreeMiniGameItemController : ABaseController, ITypeOfGameSettable, IDutyFreeMiniGameItemController
	{
		[SerializeField] private List<Sprite> _listOfSprites; //атласы
		[SerializeField] private List<SpriteRenderer> _listOfSpriteRenderers; //на каждом отдельном объекте

		[SerializeField] private List<PersonData> _personData;

		private ISettableItem _itemSetterHandler;
		//для того чтобы понимать с какой сущностью мы имеем дело
		private string _nameOfItemNeedToBuy;
		private bool _isTwoPlusChosen;

		public void InitializeItemsToBuy(ParametrsBetweenDutyFreeAndDutyFreeMiniGame param)
		{
			// The setter is built only once, so SetIsTwoPlusChosen must be called before the first
			// call to have any effect.
			if (_itemSetterHandler == null)
			{
				ShufleListSetNameOfBuyItemAndInitItemHandler(param);
			}
			
			_itemSetterHandler.SetItem();	
		}

		public override void AssertVariables()
		{
		}

		public List<ADutyFreeMiniGameClickElement> GetInteractingElements()
		{
			return (_itemSetterHandler as IGetableOfAClickableElements).GetListOfClikableElements();
		}

		public string GetNameOfItemNeedToBuy()
		{
			return _nameOfItemNeedToBuy;
		}

		public void TurnOfClickableElements()
		{

			var elements = GetInteractingElements();
				for (int i = 0; i < elements.Count; i++)
			{
				elements[i].ChangeIsCanClik(false);
			}
		}

		public void TurnOnClickableElements()
		{
			var elements = GetInteractingElements();
			for (int i = 0; i < elements.Count; i++)
			{
				elements[i].ChangeIsCanClik(true);
			}
		}
		
		public void SetIsTwoPlusChosen(bool detector)
		{
			_isTwoPlusChosen = detector;
		}
		
		private void ShufleListSetNameOfBuyItemAndInitItemHandler(ParametrsBetweenDutyFreeAndDutyFreeMiniGame param)
		{
			var listSpriteForather = new List<Sprite>();
			foreach (FamilyEnum type in System.Enum.GetValues(typeof(FamilyEnum)))
			{
				// Last takes the final PersonData of that type, and it throws if the type has no
				// entry.
				var person = _personData.Where(pers => pers.type == type).Last();
				var listSpritePerson = person.itemForPerson;

				var precedentSpriteNoPlus = listSpritePerson[Random.Range(0, listSpritePerson.Count)];
				// Draws again until the sprite is not yet on the shelf, which keeps every entry
				// distinct.
				while (listSpriteForather.Contains(precedentSpriteNoPlus))
				{
					precedentSpriteNoPlus = listSpritePerson[Random.Range(0, listSpritePerson.Count)];
				}
				listSpriteForather.Add(precedentSpriteNoPlus);
			}

			// Tops the list up to 13 with distinct random sprites; for example, if FamilyEnum has
			// four values, nine fillers follow.
			for (var i = listSpriteForather.Count; i < 13; ++i)
			{
				var precedentSprite = _listOfSprites[Random.Range(0, _listOfSprites.Count)];
				while (listSpriteForather.Contains(precedentSprite))
				{
					precedentSprite = _listOfSprites[Random.Range(0, _listOfSprites.Count)];
				}
				listSpriteForather.Add(precedentSprite);
			}

			// Replaces the full sprite list, so from now on only these 13 sprites are kept.
			_listOfSprites = listSpriteForather;
			_listOfSprites = FenveFen.Utils.Shuffle(_listOfSprites);

			SetNameOfItemNeedToBuy(param);

			if (_isTwoPlusChosen)
			{
				_itemSetterHandler = new ItemToBuySetterHandlerTwoPlus(_listOfSprites, _listOfSpriteRenderers, _nameOfItemNeedToBuy);
				return;
			}

			_itemSetterHandler = new ItemToBuySetterHandlerFivePlus(_listOfSprites, _listOfSpriteRenderers, _nameOfItemNeedToBuy);
		}

		private void SetNameOfItemNeedToBuy(ParametrsBetweenDutyFreeAndDutyFreeMiniGame param)
		{
			var person  = _personData.Where(pers => pers.type == param.GetTypeOfCurentCharater()).Last();
			var itemPersonList = person.itemForPerson;

			// Only shelf sprites that belong to this character are candidates; the first loop put
			// one there for every type, so the set is never empty.
			var inter = _listOfSprites.Where(spr1 => itemPersonList.Contains(spr1));

			// One candidate is picked at random, and its sprite name identifies the wanted item.
			var personSprite = inter.ElementAt(Random.Range(0, inter.Count()));
			
			_nameOfItemNeedToBuy = personSprite.name;
		}
	}
}
