/*
 * Zenject calls Initialize once on bound implementers after injection completes.
 */
namespace Zenject
{
    public interface IInitializable
    {
        void Initialize();
    }
}
