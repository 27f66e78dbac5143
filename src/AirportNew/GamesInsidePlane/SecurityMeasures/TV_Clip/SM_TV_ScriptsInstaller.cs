/*
 * Registers the TV clip's icons controller and dialog controller, the scene objects set in the
 * inspector, with Zenject. Each is bound as a single, eagerly created instance under its own type
 * and all its interfaces.
 */
using UnityEngine;
using Zenject;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip
{
    public class SM_TV_ScriptsInstaller : MonoInstaller<SM_TV_ScriptsInstaller>
    {
        #region CLASS VARIABLES

        [SerializeField] private SM_TV_IconsController _iconsController;
        [SerializeField] private SM_TV_DialogController _dialogController;
        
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
            // This binding supplies the I_SM_TV_IconsController that the level controller receives
            // in its injected Constructor.
            Container.BindAllInterfacesAndSelf<SM_TV_IconsController>()
                     .To<SM_TV_IconsController>()
                     .FromInstance(_iconsController)
                     .AsSingle()
                     .NonLazy();

            // This binding supplies the I_SM_TV_DialogControllerInitData that the level controller
            // receives.
            Container.BindAllInterfacesAndSelf<SM_TV_DialogController>()
                     .To<SM_TV_DialogController>()
                     .FromInstance(_dialogController)
                     .AsSingle()
                     .NonLazy();
        }

        #endregion
    }
}
