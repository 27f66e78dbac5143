using UnityEngine;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.DutyFreeMiniGame
{
    /// <summary>
    /// A tappable shop item with no extra behaviour beyond the shared click element.
    /// </summary>
    public class ClickItemDutyFreeMiniGameTwoPlus : ADutyFreeMiniGameClickElement
    {
        public ClickItemDutyFreeMiniGameTwoPlus()
        {

        }
    }
}
