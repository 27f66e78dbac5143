/*
 * Sets up the two-plus shelf, where only the first Count / 2 + 1 renderers get click components;
 * the constructor moves the wanted sprite into that range beforehand.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    public class ItemToBuySetterHandlerTwoPlus : AItemToBuySetterHandler
    {
        public ItemToBuySetterHandlerTwoPlus(List<Sprite> listOfSprites, List<SpriteRenderer> listOfSpriteRenderers,string nameOfItemNeedToBuy) : base(listOfSprites, listOfSpriteRenderers,nameOfItemNeedToBuy)
        {
            // Only the first half of the shelf is clickable: the wanted item is moved there.
            int wanted = listOfSprites.FindIndex(sprite => sprite.name == nameOfItemNeedToBuy);
            // The swap works on the same list object the base stored, so the move shows up in
            // SetSpritesToItem. With 6 renderers, 4 are clickable: a wanted item at index 5 trades
            // places with index 1, while one at index 2 stays. A name not found gives -1, and
            // nothing moves.
            int countOfClickable = listOfSpriteRenderers.Count / 2 + 1;
            if (wanted >= countOfClickable)
            {
                Sprite moved = listOfSprites[wanted - countOfClickable];
                listOfSprites[wanted - countOfClickable] = listOfSprites[wanted];
                listOfSprites[wanted] = moved;
            }
        }

        sealed protected override void SetClassTypeToGameItem()
        {
            // Same bound as countOfClickable in the constructor.
            for (int i = 0; i < _listOfSpriteRenderers.Count/2+1; i++)
            {
                ClickItemDutyFreeMiniGameTwoPlus classItem = _listOfSpriteRenderers[i].gameObject.AddComponent<ClickItemDutyFreeMiniGameTwoPlus>();
                if (_listOfSpriteRenderers[i].sprite.name == _nameOfItemNeedToBuy)
                {
                    classItem.SetIsThisItemNeedToBuy();
                }
                _listOfClickableElements.Add(classItem);
            }
        }
    }
}
