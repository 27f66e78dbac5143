/*
 * Zenject calls FixedTick on bound implementers during Unity's fixed-timestep update.
 */
namespace Zenject
{
    public interface IFixedTickable
    {
        void FixedTick();
    }
}
