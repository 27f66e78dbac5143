/*
 * Returns a passenger's list of SpriteRenderer components.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_PassengerGettersSetters
    {
        List<SpriteRenderer> GetSpriteRendererContainer();
    }
}
