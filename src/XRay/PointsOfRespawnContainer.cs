/*
 * Serializable holder for two scene objects, a respawn point and a point for bags on the table, so
 * Unity can store them with an owning object.
 */
namespace XRay
{
    using System;
    using UnityEngine;
    [Serializable]
    public class PointsOfRespawnContainer
    {
        public GameObject pointOfRespawn;             // Point of respawn
        public GameObject pointOfBagsOnTableRespown;  // Bags on table

        public PointsOfRespawnContainer()
        {

        }

        #region Assert Methods

        public void AssertVariables()
        {
            
        }

        #endregion
    }
}
