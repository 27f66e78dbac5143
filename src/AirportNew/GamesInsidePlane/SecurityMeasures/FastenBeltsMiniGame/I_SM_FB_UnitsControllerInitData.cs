/*
 * Gives the units controller its SM_FB_Intermediary and a List<SM_FB_BeltButton>, the same type
 * I_SM_FB_TapControllerGettersSetters.GetBeltButtons returns.
 */
using System.Collections.Generic;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_UnitsControllerInitData
    {
        void InitBeltsButtons(List<SM_FB_BeltButton> beltsButtons);
        void InitIntermediary(SM_FB_Intermediary intermediary);
    }
}
