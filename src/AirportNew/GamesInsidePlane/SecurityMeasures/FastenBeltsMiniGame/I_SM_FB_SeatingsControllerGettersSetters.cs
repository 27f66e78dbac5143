/*
 * Returns the Animator of each seating as a list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public interface I_SM_FB_SeatingsControllerGettersSetters
    {
        List<Animator> GetAnimatorsSeatings();
    }
}
