/*
 * Concrete table-bag creator that passes the respawn point to the base class and gives SetItem an
 * empty body.
 */
namespace XRay
{
    using UnityEngine;

    public class LogicOfBagsOnTableSetting : ABagOnTableCreatorLogic
    {
        #region Constructors
        public LogicOfBagsOnTableSetting(GameObject pointOfRespaun) : base(pointOfRespaun)
        {

        }
        #endregion

        #region Methods

        public override void SetItem()
        {
        }
        #endregion
    }
}
