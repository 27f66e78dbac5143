/*
 * Returns the list of duty-free mini game click elements.
 */
using System.Collections.Generic;

namespace AirportNew.DutyFreeMiniGame
{
    public interface IGetableOfAClickableElements 
    {
        List<ADutyFreeMiniGameClickElement> GetListOfClikableElements();
    }
}
