/*
 * Abstract level controller that holds sound, cross-scene parameter and level-loading services for
 * subclasses. Subclasses must implement ExtractInputBetweenScenesParams, and nothing here assigns
 * these fields.
 */
using AirportNew.CommonInterfaces;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.SoundManager;
using UnityEngine;
using Input = UnityEngine.Input;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABaseLevelController : MonoBehaviour
    {

        protected ISoundManager _soundManager;
        protected IParametersBetweenScenesManager _parametersBetweenScenesManager;
        protected ILoadLevelController _loadLevelController;

        protected abstract void ExtractInputBetweenScenesParams();

    }
}
