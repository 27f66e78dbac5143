/*
 * Returns the list of SM_FB_BeltButton objects.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_TapControllerGettersSetters
    {
        List<SM_FB_BeltButton> GetBeltButtons();
    }
}
