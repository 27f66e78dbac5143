/*
 * Tags each way a singleton binding can be made, grouped by source: type, methods, installers,
 * instance, prefabs, factories, GameObjects, getters, resources and prefab sub-containers.
 * Declaration order sets each value, so To is 0.
 */
namespace Zenject
{
    public enum SingletonTypes
    {
        To,

        // Factory methods
        ToMethod,
        ToSubContainerMethod,

        // To Installers
        ToSubContainerInstaller,

        // Instance
        ToInstance,

        // Prefabs
        ToPrefab,
        ToPrefabResource,

        // Factories
        ToFactory,

        // GameObject
        ToGameObject,
        ToComponent,
        ToComponentGameObject,

        // Getters
        ToGetter,
        ToResolve,

        // Resources
        ToResource,

        // Prefab sub container creation
        ToSubContainerPrefab,
        ToSubContainerPrefabResource,
    }
}
