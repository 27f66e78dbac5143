/*
 * Concrete X-ray screen setter that hands the bag object and both sprite lists to
 * ASetBagInXRaySecondTest, which does all placement, scaling and rotation.
 */
namespace XRay
{
    using System.Collections.Generic;
    using AirportEnums;
    using UnityEngine;

    public class LogicOfSettingBagInsideXRayScrennHandler : ASetBagInXRaySecondTest
    {
        public LogicOfSettingBagInsideXRayScrennHandler(GameObject bag, List<Sprite> bagSprites, List<Sprite> spritesInMachine) : base(bag, bagSprites, spritesInMachine)
        {

        }

        #region Assertions

        private void AssertVariables()
        {

        }
        #endregion
    }
}
