/*
 * Zenject installer for the feed-passengers scene: each controller component is assigned in the
 * Inspector, and InstallBindings registers that exact instance under its interface. AsSingle makes
 * every injection of an interface receive the same object. NonLazy has the container resolve the
 * bindings when it starts instead of on first request. Every serialized field must be filled,
 * since FromInstance is given whatever the field holds.
 */
using AirportNew.CommonInterfaces;
using UnityEngine;
using Zenject;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Zenject Binder
    /// </summary>
    public class FP_DependenciesInstaller : MonoInstaller<FP_DependenciesInstaller>
    {
        [SerializeField]
        private FP_DialogController _dialogController;
        [SerializeField]
        private FP_LoadLevelController _loadLevelController;
        [SerializeField]
        private FP_CharacterController _characterController;
        [SerializeField]
        private FP_CloudsController _cloudController;
        [SerializeField]
        private FP_GroundBGController _groundController;
        [SerializeField]
        private FP_TurbineController _turnineController;
        [SerializeField]
        private FP_FoodController _foodController;
        [SerializeField]
        private FP_TapController _tapController;
        [SerializeField]
        private FP_ChairController _chairController;
        [SerializeField]
        private FP_CloudPromptsController _cloudPromptsController;
        [SerializeField]
        private FP_LikesController _likesController;



        /// <summary>
        /// Install bindings
        /// </summary>
        public override void InstallBindings()
        {
            // Each line follows one pattern: bind an interface, name its concrete type with To,
            // and supply the serialized object with FromInstance; adding a controller needs both a
            // new field and a new line here.
            Container.Bind<IDialogController>().To<FP_DialogController>().FromInstance(_dialogController).AsSingle().NonLazy();
            Container.Bind<ILoadLevelController>().To<FP_LoadLevelController>().FromInstance(_loadLevelController).AsSingle().NonLazy();
            Container.Bind<IFP_CharacterController>().To<FP_CharacterController>().FromInstance(_characterController).AsSingle().NonLazy();
            // The cloud and ground controllers are bound under the shared ICloudController and
            // IGroundBGController interfaces, not FP-prefixed ones.
            Container.Bind<ICloudController>().To<FP_CloudsController>().FromInstance(_cloudController).AsSingle().NonLazy();
            Container.Bind<IGroundBGController>().To<FP_GroundBGController>().FromInstance(_groundController).AsSingle().NonLazy();
            Container.Bind<IFP_TurbineController>().To<FP_TurbineController>().FromInstance(_turnineController).AsSingle().NonLazy();
            Container.Bind<IFP_FoodController>().To<FP_FoodController>().FromInstance(_foodController).AsSingle().NonLazy();
            Container.Bind<IFP_TapController>().To<FP_TapController>().FromInstance(_tapController).AsSingle().NonLazy();
            Container.Bind<IFP_ChairController>().To<FP_ChairController>().FromInstance(_chairController).AsSingle().NonLazy();
            Container.Bind<IFP_CloudPromptsController>().To<FP_CloudPromptsController>().FromInstance(_cloudPromptsController).AsSingle().NonLazy();
            Container.Bind<IFP_LikesController>().To<FP_LikesController>().FromInstance(_likesController).AsSingle().NonLazy();

        }
    }
}
