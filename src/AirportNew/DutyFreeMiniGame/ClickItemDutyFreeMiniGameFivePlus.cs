using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    /// <summary>
    /// A tappable shop item that adds no behaviour to its base.
    /// </summary>
    public class ClickItemDutyFreeMiniGameFivePlus : ADutyFreeMiniGameClickElement
    {
        public ClickItemDutyFreeMiniGameFivePlus()
        {

        }
    }
}
