/*
 * Zenject installer that binds four scene components assigned in the inspector: InstallBindings
 * runs the assertion hook, then registers each component as a single instance under its own type
 * and all of its interfaces.
 */
using UnityEngine;
using Zenject;


namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_ScriptsInstaller : MonoInstaller<PI_ScriptsInstaller>
	{
		[SerializeField] private PI_LevelController _levelController;
		[SerializeField] private PI_DialogController _dialogController;
		[SerializeField] private PI_CharacterController _characterController;
		[SerializeField] private PI_TapController _tapController;
		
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
			// FromInstance reuses the serialized object instead of creating a new one, and NonLazy
			// resolves it when the container is built rather than on first request.
			Container.BindAllInterfacesAndSelf<PI_LevelController>().To<PI_LevelController>().FromInstance(_levelController).AsSingle().NonLazy();
			Container.BindAllInterfacesAndSelf<PI_DialogController>().To<PI_DialogController>().FromInstance(_dialogController).AsSingle().NonLazy();
			Container.BindAllInterfacesAndSelf<PI_CharacterController>().To<PI_CharacterController>().FromInstance(_characterController).AsSingle().NonLazy();
			Container.BindAllInterfacesAndSelf<PI_TapController>().To<PI_TapController>().FromInstance(_tapController).AsSingle().NonLazy();
		}
	}
}
