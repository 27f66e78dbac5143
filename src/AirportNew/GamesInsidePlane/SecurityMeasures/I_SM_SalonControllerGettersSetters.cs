/*
 * Returns the main Camera and the TV's Transform.
 */
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public interface I_SM_SalonControllerGettersSetters
    {
        Camera GetCameraMain();
        Transform GetTV();
    }
}
