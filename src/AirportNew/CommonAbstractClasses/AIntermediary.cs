using System;
using AirportNew.TypeOfActionsEnumContainer;

namespace AirportNew.CommonAbstractClasses
{
    /// <summary>
    /// Keeps the actions of a level by the type of action and invokes them on request.
    /// </summary>
    public abstract class AIntermediary
    {
        public abstract void InvokeLoadLevelAndOtherActions(ITypeOfActionsEnumContainer container);

        public abstract void SetAction(ITypeOfActionsEnumContainer container, Action action);
    }
}
