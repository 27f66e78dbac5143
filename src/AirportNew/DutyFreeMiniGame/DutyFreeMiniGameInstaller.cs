/*
 * Binds each duty free mini game interface to the component assigned in the Inspector, so every
 * injected dependency is that same scene object rather than a new one. NonLazy makes each binding
 * resolve when the container starts instead of on first request.
 */
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeMiniGame;
using UnityEngine;
using Zenject;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeMiniGameInstaller : MonoInstaller<DutyFreeMiniGameInstaller>
    {
        [SerializeField] DutyFreeMiniGameCharacterController _characterObjectController = null;
        [SerializeField] DutyFreeMiniGameDialogController _dialogController = null;
        [SerializeField] DutyFreeMiniGameItemController _itemController = null;
        [SerializeField] DutyFreeTapMiniGameController _tapController = null;
        [SerializeField] DutyFreeMiniGameLoadController _loadController = null;
        [SerializeField] DutyFreeMiniGamePromptsController _promptController = null;
        /// <summary>
        /// Each binding pairs one interface with one serialized field, so adding a controller needs
        /// both a field and a line here.
        /// </summary>
        public override void InstallBindings()
        {
            Container.Bind<IDutyFreeMiniGameCharacterController>().To<DutyFreeMiniGameCharacterController>().FromInstance(_characterObjectController).AsSingle().NonLazy() ;
            Container.Bind<IDialogController>().To<DutyFreeMiniGameDialogController>().FromInstance(_dialogController).AsSingle().NonLazy();
            Container.Bind<IDutyFreeMiniGameItemController>().To<DutyFreeMiniGameItemController>().FromInstance(_itemController).AsSingle().NonLazy();
            Container.Bind<IDutyFreeTapMiniGameController>().To<DutyFreeTapMiniGameController>().FromInstance(_tapController).AsSingle().NonLazy();
            Container.Bind<ILoadLevelController>().To<DutyFreeMiniGameLoadController>().FromInstance(_loadController).AsSingle().NonLazy();
            Container.Bind<IDutyFreeMiniGamePromptsController>().To<DutyFreeMiniGamePromptsController>().FromInstance(_promptController).AsSingle().NonLazy();
        }
    }
}
