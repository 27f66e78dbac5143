/*
 * Returns one prefab as a UnityEngine.Object.
 */
namespace Zenject
{
    public interface IPrefabProvider
    {
        UnityEngine.Object GetPrefab();
    }
}
