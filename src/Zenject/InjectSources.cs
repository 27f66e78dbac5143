/*
 * Any is 0, so it is the default for an unset field, while Local, Parent and AnyParent each limit
 * the search to one scope.
 */
using System.Linq;

namespace Zenject
{
    public enum InjectSources
    {
        Any, // Will try LOCAL first, then PARENT, then ANY_PARENT
        Local, // Only from the current container.  Error if no bindings found
        Parent, // Only from direct parent container.  Error if no bindings found
        AnyParent, // From all ancestor containers.  Error if no bindings found
    }
}
