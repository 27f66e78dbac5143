/*
 * Zenject installer that registers the mini-game's scene controllers, each a component assigned in
 * the inspector, as single shared instances of their interfaces. Anything injected with one of
 * those interfaces receives exactly that component, and the bindings do not depend on each other's
 * order.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using Zenject;
    using UnityEngine;
    using AirPortNew.DeveloperScene;
    using CommonInterfaces;
    
    public class PassengersSeatingMiniGameInstaller : MonoInstaller<PassengersSeatingMiniGameInstaller>

    {
        /// <summary>
        /// Every serialized controller below must be assigned in the inspector, since each one is
        /// bound as the instance for its interface.
        /// </summary>
        [SerializeField]
        private PassengersSeatingMiniGameDialogController _dialogController;
        
        
        [SerializeField]
        private PassengersSeatingMiniGameLoadNextLevelController _loadNextLevelController;
        
        
        [SerializeField]
        private PassangersSeatingsMiniGameCharacterController
            _characterController;
        
        
        [SerializeField]
        private PassengerSeatingMiniGameChairController
            _cheirController;
        
        
        [SerializeField]
        private PassangersSeatingsMiniGameColAndRowSetterController
            _colorslAndRowSetterController;
        
        
        [SerializeField]
        private PassangersSeatingsMiniGameTapController
            _tapController;
        
        
        [SerializeField]
        private PassangersSeatingsMiniGameShelvesController
            _shelvesController;
        
        
        [SerializeField]
        private PassangersSeatingsMiniGameCloudController
            _cloudController;
        
        
        [SerializeField]
        private PassengerSeatingsMiniGamePromptsController
            _promptsController;
        
        
        /// <summary>
        /// AsSingle keeps one instance per binding, and NonLazy makes the container resolve each
        /// binding when it starts rather than on first request.
        /// </summary>
        public override void InstallBindings()
        {
            // Each interface is bound exactly once; a second binding of the same interface would
            // make a single injection of it ambiguous and fail.
            Container.Bind<IDialogController>().To<PassengersSeatingMiniGameDialogController>().
                FromInstance(_dialogController).AsSingle().NonLazy();
            
            
            Container.Bind<ILoadLevelController>().
                To<PassengersSeatingMiniGameLoadNextLevelController>().
                FromInstance(_loadNextLevelController).AsSingle().NonLazy();
            
            
            Container.Bind<IPassangersSeatingsMiniGameCharacterController>().
                To<PassangersSeatingsMiniGameCharacterController>().
                FromInstance(_characterController).AsSingle().NonLazy();


            Container.Bind<IPassengerSeatingMiniGameChairController>().
                To<PassengerSeatingMiniGameChairController>().
                FromInstance(_cheirController).AsSingle().NonLazy();


            Container.Bind<IPassangersSeatingsMiniGameColAndRowSetterController>().
                To<PassangersSeatingsMiniGameColAndRowSetterController>().
                FromInstance(_colorslAndRowSetterController).AsSingle().NonLazy();


            // IPassengerSeatingMiniGameTapController is the type that click elements report taps
            // to through ReceiveClickElementAndCheckIt.
            Container.Bind<IPassengerSeatingMiniGameTapController>().
                To<PassangersSeatingsMiniGameTapController>().
                FromInstance(_tapController).AsSingle().NonLazy();
            
            
            Container.Bind<IPassangersSeatingsMiniGameShelvesController>().
                To<PassangersSeatingsMiniGameShelvesController>().
                FromInstance(_shelvesController).AsSingle().NonLazy();


            // Bound under the general ICloudController interface rather than one named for the
            // mini-game.
            Container.Bind<ICloudController>().
                To<PassangersSeatingsMiniGameCloudController>().
                FromInstance(_cloudController).AsSingle().NonLazy();
            
            
            Container.Bind<IPassengerSeatingsMiniGamePromptsController>().
                To<PassengerSeatingsMiniGamePromptsController>().
                FromInstance(_promptsController).AsSingle().NonLazy();
        }
    }
}
