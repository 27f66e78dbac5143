/*
 * Registers the six fastened-belts mini-game controllers with the Zenject scene container so they
 * can be injected into one another. Each binding takes the instance set in the inspector and
 * exposes it under its own type and every interface it implements. Each one is kept as a single
 * shared instance and created eagerly. Zenject calls InstallBindings while the scene context
 * installs, before it injects any dependencies.
 */
using UnityEngine;
using Zenject;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public class SM_FB_ScriptsInstaller : MonoInstaller<SM_FB_ScriptsInstaller>
    {
        #region CLASS VARIABLES

        [SerializeField] private SM_FB_LevelController       _levelController;
        [SerializeField] private SM_FB_DialogController      _dialogController;
        [SerializeField] private SM_FB_CharacterController   _characterController;
        [SerializeField] private SM_FB_SeatingsController    _seatingsController;
        [SerializeField] private SM_FB_UnitsController       _unitsController;
        [SerializeField] private SM_FB_TapController         _tapController;

        #endregion
        

        #region CLASS METHODS

        public override void InstallBindings()
        {
            AssertVariables();
            Initialize();
        }

        private void AssertVariables()
        {
        }

        private void Initialize()
        {
            // FromInstance reuses the existing scene component instead of creating a new one, so
            // the inspector field must point at the object already in the scene. NonLazy resolves
            // the binding when the container starts rather than on first request.
            Container.BindAllInterfacesAndSelf<SM_FB_LevelController>()
                     .To<SM_FB_LevelController>()
                     .FromInstance(_levelController)
                     .AsSingle()
                     .NonLazy();
            
            Container.BindAllInterfacesAndSelf<SM_FB_DialogController>()
                     .To<SM_FB_DialogController>()
                     .FromInstance(_dialogController)
                     .AsSingle()
                     .NonLazy();
            
            Container.BindAllInterfacesAndSelf<SM_FB_CharacterController>()
                     .To<SM_FB_CharacterController>()
                     .FromInstance(_characterController)
                     .AsSingle()
                     .NonLazy();

            Container.BindAllInterfacesAndSelf<SM_FB_SeatingsController>()
                     .To<SM_FB_SeatingsController>()
                     .FromInstance(_seatingsController)
                     .AsSingle()
                     .NonLazy();

            Container.BindAllInterfacesAndSelf<SM_FB_UnitsController>()
                     .To<SM_FB_UnitsController>()
                     .FromInstance(_unitsController)
                     .AsSingle()
                     .NonLazy();

            // BindAllInterfacesAndSelf registers every interface each controller implements. If
            // two of these six controllers shared an interface, a request for a single instance of
            // it would match two bindings.
            Container.BindAllInterfacesAndSelf<SM_FB_TapController>()
                     .To<SM_FB_TapController>()
                     .FromInstance(_tapController)
                     .AsSingle()
                     .NonLazy();
        }

        #endregion
    }
}
