/*
 * Marks up the five-plus shelf: every renderer gets a ClickItemDutyFreeMiniGameFivePlus component,
 * and each one whose sprite name equals the wanted name is flagged as the item to buy, so
 * duplicates of that sprite are all flagged.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    public class ItemToBuySetterHandlerFivePlus : AItemToBuySetterHandler
    {
        public ItemToBuySetterHandlerFivePlus(List<Sprite> listOfSprites,List<SpriteRenderer> listOfSpriteRenderers,string nameOfItemNeedToBuy):base(listOfSprites,listOfSpriteRenderers,nameOfItemNeedToBuy)
        {

        }

        sealed protected override void SetClassTypeToGameItem()
        {
            for(int i=0;i<_listOfSpriteRenderers.Count;i++)
            {
                ClickItemDutyFreeMiniGameFivePlus classItem = _listOfSpriteRenderers[i].gameObject.AddComponent<ClickItemDutyFreeMiniGameFivePlus>();
                if(_listOfSpriteRenderers[i].sprite.name==_nameOfItemNeedToBuy)
                {
                    classItem.SetIsThisItemNeedToBuy();
                }
                _listOfClickableElements.Add(classItem);
            }
        }
    }
}
