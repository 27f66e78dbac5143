/*
 * Marks an object that can be kept in the Services1 registry.
 */
namespace ServiceLocator
{
    public interface IService1
    {
    }
}
