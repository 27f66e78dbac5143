/*
 * Applies a binding to one container, and CopyIntoAllSubContainers reports whether it also reaches
 * every sub-container.
 */
using ModestTree;

namespace Zenject
{
    /// <summary>
    /// A bit of an awkward API in order to allow global bindings to work nicely.
    /// </summary>
    public interface IBindingFinalizer
    {
        bool CopyIntoAllSubContainers { get; }

        void FinalizeBinding(DiContainer container);
    }
}
