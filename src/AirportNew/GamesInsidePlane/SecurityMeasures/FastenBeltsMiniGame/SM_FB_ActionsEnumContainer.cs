/*
 * Holds one fasten-belts action value behind the ITypeOfActionsEnumContainer interface. Callers
 * pass it to the intermediary, which casts it back and reads the value to pick a registered
 * action. One instance can be reused by setting a new value before each call.
 */
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfActionsEnumContainer;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// Contain enumerator witch explain what kind of action is needed
    /// for call.
    /// </summary>
    public class SM_FB_ActionsEnumContainer : ITypeOfActionsEnumContainer
    {
        private SM_FB_ActionsEnum _typeOfAction;



        /// <summary>
        /// Leaves _typeOfAction at the enum's default until SetActionEnum is called.
        /// </summary>
        public SM_FB_ActionsEnumContainer()
        {

        }



        public SM_FB_ActionsEnumContainer(SM_FB_ActionsEnum action)
        {
            _typeOfAction = action;
        }



        public void SetActionEnum(SM_FB_ActionsEnum action)
        {
            _typeOfAction = action;
        }



        public SM_FB_ActionsEnum GetActionEnum()
        {
            return _typeOfAction;
        }


    }
}
