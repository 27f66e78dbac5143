/*
 * Base of the parameter handlers: the scene-parameter manager and the two-plus flag are set once
 * in the constructor for subclasses to read.
 */
using AirportNew.ParametersBetweenScenesManager;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ASaveParamsHandler
    {
        protected IParametersBetweenScenesManager _saveManager;
        protected bool _isTwoPlusChosen;

        public ASaveParamsHandler(IParametersBetweenScenesManager saveManager, bool isTwoPlusChosen)
        {
            _saveManager = saveManager;
            _isTwoPlusChosen = isTwoPlusChosen;
        }
    }
}
