/*
 * Zenject installer that registers the scene's level controller and tap controller instances as
 * single, non-lazy bindings under their own types and all their interfaces, so injected classes
 * receive these exact objects; both fields must be assigned in the inspector.
 */
using Zenject;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {
	public class PI_GV_ScriptsInstaller : MonoInstaller<PI_GV_ScriptsInstaller> {

		[SerializeField] private PI_GV_LevelController _levelController;
		[SerializeField] private PI_GV_TapController _tapController;

		public override void InstallBindings() {
			AssertVariables();
			Initialize();
		}
		private void AssertVariables() {
			
		}
		private void Initialize() {
			Container.BindAllInterfacesAndSelf<PI_GV_LevelController>().
				To<PI_GV_LevelController>().FromInstance(_levelController).
				AsSingle().NonLazy();
			Container.BindAllInterfacesAndSelf<PI_GV_TapController>().
				To<PI_GV_TapController>().FromInstance(_tapController).
				AsSingle().NonLazy();
		}
	}
}
