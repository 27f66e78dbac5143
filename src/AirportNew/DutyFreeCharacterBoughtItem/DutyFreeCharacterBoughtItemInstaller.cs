/*
 * Registers the scene's dialog, cloud, character, next-level and plane controllers with the
 * Zenject container. Classes that ask for ICloudController, IDialogController,
 * ICharacterController, ILoadLevelController or IPlaneController get these inspector-assigned
 * components. The cloud controller is the one from the duty-free shop scene, which is why
 * DutyFreeGoToShop is imported.
 */
using UnityEngine;
using Zenject;
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeGoToShop;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
	public class DutyFreeCharacterBoughtItemInstaller : MonoInstaller<DutyFreeCharacterBoughtItemInstaller>
	{
		[SerializeField]
		private DutyFreeCharacterBoughtItemDialogController _dialogController;
		
		[SerializeField]
		private CloudController _cloudController;
		
		[SerializeField]
		private DutyFreeCharacterBoughtItemCharactersController _characterController;
		
		[SerializeField]
		private DutyFreeCharacterBoughtItemLoadNextLevelController _loadNextLevelController;
		
		[SerializeField]
		private DutyFreeCharacterBoughtItemPlaneController _planeController;

		public override void InstallBindings()
		{
			// FromInstance reuses the serialized object rather than creating one, AsSingle hands
			// that same object to every request, and NonLazy resolves it while the container
			// installs.
			Container.Bind< ICloudController>().To< CloudController>().FromInstance( _cloudController).AsSingle().NonLazy();
			Container.Bind< IDialogController>().To< DutyFreeCharacterBoughtItemDialogController>().FromInstance( _dialogController).AsSingle().NonLazy();
			Container.Bind< ICharacterController>().To< DutyFreeCharacterBoughtItemCharactersController>().FromInstance( _characterController).AsSingle().NonLazy();
			Container.Bind< ILoadLevelController>().To< DutyFreeCharacterBoughtItemLoadNextLevelController>().FromInstance( _loadNextLevelController).AsSingle().NonLazy();
			Container.Bind<IPlaneController>().To< DutyFreeCharacterBoughtItemPlaneController>().FromInstance( _planeController).AsSingle().NonLazy();
		}
	}
}
