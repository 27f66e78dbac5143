/*
 * Binds the scene's serialized controller components into the Zenject container, so that injected
 * consumers such as HC_LevelController's Constructor receive them by interface. Each field is
 * assigned in the Inspector, and each binding hands out that exact scene instance instead of
 * creating a new one.
 */
using UnityEngine;
using Zenject;
using AirportNew.ContainersOfSendParametersBetweenScenes;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HC_DependenciesInstaller: MonoInstaller<HC_DependenciesInstaller>
    {
        [SerializeField]
        private HC_LoadLevelController  _loadLevelController;
        [SerializeField]
        private HC_CharacterController  _characterController;
        [SerializeField]
        private HC_DialogController     _dialogController;
        [SerializeField]
        private HC_DisplayController    _displayController;
        [SerializeField]
        private HC_CameraController     _cameraController;
        [SerializeField]
        private HC_CloudController _cloudController;
        [SerializeField]
        private HC_GroundBGController _groundBGController;

        /// <summary>
        /// FromInstance with AsSingle means every injection of an interface gets the same scene
        /// object. NonLazy makes the container resolve each binding when it starts rather than on
        /// the first request. The dialog binding's concrete type matters, because
        /// HC_LevelController casts IDialogController back to HC_DialogController.
        /// </summary>
        public override void InstallBindings()
        {
           
            Container.Bind<ILoadLevelController>().To<HC_LoadLevelController>().FromInstance(_loadLevelController).AsSingle().NonLazy();
            Container.Bind<IHC_CharacterController>().To<HC_CharacterController>().FromInstance(_characterController).AsSingle().NonLazy();
            Container.Bind<IDialogController>().To<HC_DialogController>().FromInstance(_dialogController).AsSingle().NonLazy();
            Container.Bind<IHC_DisplayController>().To<HC_DisplayController>().FromInstance(_displayController).AsSingle().NonLazy();
            Container.Bind<IHC_CameraController>().To<HC_CameraController>().FromInstance(_cameraController).AsSingle().NonLazy();
            Container.Bind<ICloudController>().To<HC_CloudController>().FromInstance(_cloudController).AsSingle().NonLazy();
            Container.Bind<IGroundBGController>().To<HC_GroundBGController>().FromInstance(_groundBGController).AsSingle().NonLazy();
        }
    }
}
