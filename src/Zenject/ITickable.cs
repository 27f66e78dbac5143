/*
 * Zenject calls Tick on bound implementers once per frame during Update.
 */
namespace Zenject
{
    public interface ITickable
    {
        void Tick();
    }
}
