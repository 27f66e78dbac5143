/*
 * The installer of the project-wide context (on the ProjectContext prefab): one sound manager and one
 * manager of the parameters handed between scenes for the whole program, so what one scene stores the
 * next scene reads.
 */
using AirportNew.SoundManager;
using AirportNew.ParametersBetweenScenesManager;

using Zenject;

namespace AirportNew.InitializerOnInit
{
    public class ProjectInstaller : MonoInstaller<ProjectInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<ISoundManager>().To<LevelSoundManager>().AsSingle().NonLazy();
            Container.Bind<IParametersBetweenScenesManager>().To<ParametersBetweenScenesManager.ParametersBetweenScenesManager>().AsSingle().NonLazy();
        }
    }
}
