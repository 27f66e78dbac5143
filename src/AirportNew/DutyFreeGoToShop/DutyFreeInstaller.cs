/*
 * Binds the shop scene's inspector-assigned character, dialog, transition and cloud controllers to
 * their interfaces as single, eagerly resolved instances, which DutyFreeLevelController receives
 * through its injected Constructor.
 */
using UnityEngine;
using Zenject;
using AirportNew.CommonInterfaces;

namespace AirportNew.DutyFreeGoToShop
{
	public class DutyFreeInstaller : MonoInstaller<DutyFreeInstaller>
	{
		[SerializeField]
		private CharactersController _characterObjectController;
		
		[SerializeField]
		private DutyFreeDialogController _dialogController;
		
		[SerializeField]
		private TransitionToMiniGameController _transitionToMiniGameController;
		
		[SerializeField]
		private CloudController _cloudController;

		public override void InstallBindings()
		{
			// DutyFreeLevelController casts the injected ICharacterController and
			// IDialogController back to these concrete types, so binding other implementations
			// would break its Start.
			Container.Bind<ICharacterController>().To<CharactersController>().FromInstance( _characterObjectController).AsSingle().NonLazy();
			Container.Bind<IDialogController>().To<DutyFreeDialogController>().FromInstance( _dialogController).AsSingle().NonLazy();
			Container.Bind< ITransitionToMiniGameController>().To<TransitionToMiniGameController>().FromInstance( _transitionToMiniGameController).AsSingle().NonLazy();
			Container.Bind< ICloudController>().To<CloudController>().FromInstance( _cloudController).AsSingle().NonLazy();
		}
	}
}
