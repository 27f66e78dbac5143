/*
 * Base for scene controllers: subclasses must implement AssertVariables and may override the empty
 * virtual Start.
 */
using UnityEngine;
using AirportNew.CommonInterfaces;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABaseController : MonoBehaviour, IAssertable
    {
        public abstract void AssertVariables();

        protected virtual void Start()
        {
        }
    }
}
