/*
 * Base for the duty free shelf setup. SetItem first puts the sprites on the renderers, then lets
 * the subclass attach click components, which compare each renderer's sprite name to the wanted
 * item, so the order of those two calls matters. The created click elements collect in a list that
 * GetListOfClikableElements returns as is, empty until SetItem has run.
 */
using AirportNew.CommonInterfaces;
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    public abstract class AItemToBuySetterHandler : ISettableItem,IGetableOfAClickableElements
    {
        protected List<Sprite> _listOfSprites;
        protected List<SpriteRenderer> _listOfSpriteRenderers;
        protected List<ADutyFreeMiniGameClickElement> _listOfClickableElements;
        protected readonly int countOfitems;
        protected string _nameOfItemNeedToBuy;
        public AItemToBuySetterHandler(List<Sprite> listOfSprites,List<SpriteRenderer> listOfSpriteRenderers,string nameOfItemNeedToBuy)
        {
            // Fixed at construction; the renderer list must hold at least this many entries or
            // SetSpritesToItem throws.
            countOfitems = listOfSprites.Count;
            _listOfSprites = listOfSprites;
            _listOfSpriteRenderers = listOfSpriteRenderers;
            _listOfClickableElements = new List<ADutyFreeMiniGameClickElement>();
            _nameOfItemNeedToBuy = nameOfItemNeedToBuy;
        }

        protected abstract void SetClassTypeToGameItem();

        public void SetItem()
        {
            SetSpritesToItem();
            SetClassTypeToGameItem();
        }

        public List<ADutyFreeMiniGameClickElement> GetListOfClikableElements()
        {
            return _listOfClickableElements;
        }

        protected void SetSpritesToItem()
        {
            for (int i = 0; i < countOfitems; i++)
            {
                _listOfSpriteRenderers[i].sprite = _listOfSprites[i];
            }
        }
    }
}
