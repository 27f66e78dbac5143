/*
 * Zenject installer that registers the five scene controllers assigned in the inspector. Each is
 * bound as one shared instance under its own type and every interface it implements. This is how
 * SM_LevelController's injection method receives them through interfaces such as
 * I_SM_SalonControllerInitData. NonLazy makes each binding resolve when the container starts
 * rather than on first request.
 */
using UnityEngine;

using Zenject;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_ScriptsInstaller : MonoInstaller<SM_ScriptsInstaller>
    {
        #region UNITY INSPECTOR VARIABLES
        [SerializeField] private SM_LevelController _levelController;
        [SerializeField] private SM_DialogController _dialogController;
        [SerializeField] private SM_CharacterController _characterController;
        [SerializeField] private SM_SeatingsController _seatingsController;
        [SerializeField] private SM_SalonController _salonController;
        #endregion

        public override void InstallBindings()
        {
            AssertVariables();
            Initialize();
        }

        #region PRIVATE INIT
        private void AssertVariables()
        {
        }

        private void Initialize()
        {
            // Because all interfaces are bound, an interface implemented by two of these
            // components would have two candidates, and resolving it as a single value would fail.
            Container.BindAllInterfacesAndSelf<SM_LevelController>().To<SM_LevelController>().FromInstance(_levelController).AsSingle().NonLazy();
            Container.BindAllInterfacesAndSelf<SM_DialogController>().To<SM_DialogController>().FromInstance(_dialogController).AsSingle().NonLazy();
            Container.BindAllInterfacesAndSelf<SM_CharacterController>().To<SM_CharacterController>().FromInstance(_characterController).AsSingle().NonLazy();
            Container.BindAllInterfacesAndSelf<SM_SeatingsController>().To<SM_SeatingsController>().FromInstance(_seatingsController).AsSingle().NonLazy();
            Container.BindAllInterfacesAndSelf<SM_SalonController>().To<SM_SalonController>().FromInstance(_salonController).AsSingle().NonLazy();
        }
        #endregion
    }
}
