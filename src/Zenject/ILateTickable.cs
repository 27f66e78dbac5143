/*
 * Zenject calls LateTick on bound implementers each frame during LateUpdate.
 */
namespace Zenject
{
    public interface ILateTickable
    {
        void LateTick();
    }
}
