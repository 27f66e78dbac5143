/*
 * Serializable parameter container with no fields of its own, passed between scenes.
 */
using AirportNew.ContainersOfSendParametersBetweenScenes;
using System;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    [Serializable]
    public class HC_ExportParams : AContainerOfParams
    {
        public HC_ExportParams()
        {

        }
    }
}
