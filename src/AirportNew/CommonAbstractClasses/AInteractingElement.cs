/*
 * Abstract MonoBehaviour with no members; subclasses supply all of the behaviour.
 */
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class AInteractingElement : MonoBehaviour
    {
    }
}
