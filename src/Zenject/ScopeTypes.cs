/*
 * Transient is 0 and so the default: it makes a new instance for each request, while Singleton
 * shares one instance and Cached sits between the two.
 */
namespace Zenject
{
    public enum ScopeTypes
    {
        Transient,
        Singleton,

        // Instead of instantiating just once, instantiate once per
        // parent constractor / method call
        // For example, say you had a class ParentClass with a dependency to
        // SomeType, which uses ScopeTypes.Cached.  In this case each
        // instantiation of ParentClass will have a new instance of SomeType
        // while two dependencies within ParentClass to SomeType will use the
        // same instance
        Cached,
    }
}
