/*
 * Builds two scenes by hand and runs the engine clock to check the AirportNew shared layer. The
 * first test checks that the TV-clip chain starts its first voice line only after its first link's
 * delay. The second checks that a parameter container stored when one scene is destroyed comes
 * back in the next scene as a separate object with equal contents. Each SceneContext here takes
 * the ProjectContext's container as its parent, and the constructor puts a ProjectInstaller on the
 * Resources prefab that ProjectContext instantiates. The helper behaviours get the parameters
 * manager through an [Inject] method, which the scene context calls before their Awake.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.ContainersOfSendParametersBetweenScenes;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip;
using AirportNew.InitializerOnInit;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.PassangersSeatingsMiniGame.Character;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Zenject;

namespace Game.Tests
{
    // The shared layer of the AirportNew games: the chains of functions, and the project-wide context that hands
    // parameters from one scene to the next.
    public class AirportNewCommonTests : GameTest
    {
        public AirportNewCommonTests() : base("SecurityMeasuresTvClip")
        {
            // The ProjectContext prefab under Resources holds the project installer, as in the game.
            Resources.Load<GameObject>("ProjectContext").AddComponent<ProjectInstaller>();
        }


        /// <summary>
        /// The first line must start between 0.9 and 1.1 seconds of engine time after the build.
        /// Nothing plays after 0.9 s; after 0.2 s more, the dictor AudioSource plays clip sds-19
        /// and the stewardess's animator has Talk set.
        /// </summary>
        [Fact]
        public void TheTvClipChainWaitsTheDelayOfItsFirstLinkBeforeTheFirstLine()
        {
            SM_TV_LevelController level;
            Animator stewardess;
            // Objects made inside BuildScene belong to the built scene, so its SceneContext finds
            // and injects them. Set fills the named fields of the icon controller, the level and
            // the installer.
            using (Engine.BuildScene())
            {
                new GameObject("SceneContext").AddComponent<SceneContext>();
                var stewardessGo = new GameObject("Stewardess");
                stewardess = stewardessGo.AddComponent<Animator>();
                var icons = new GameObject("Icons").AddComponent<SM_TV_IconsController>();
                foreach (var icon in new[] { "_iconCloseBelts", "_iconCellPhone", "_iconNoSmoking", "_iconsStewardess", "_glow" })
                    Set(icons, icon, new GameObject(icon).transform);
                var dialogs = new GameObject("Dialogs").AddComponent<SM_TV_DialogController>();
                level = new GameObject("Level").AddComponent<SM_TV_LevelController>();
                level._dictor = level.gameObject.AddComponent<AudioSource>();
                Set(level, "_stewardess", stewardessGo.AddComponent<Stewardess>());
                var installer = new GameObject("Installer").AddComponent<SM_TV_ScriptsInstaller>();
                Set(installer, "_iconsController", icons);
                Set(installer, "_dialogController", dialogs);
            }

            Engine.Run(0.9f);
            Assert.False(level._dictor.isPlaying);
            Assert.False(stewardess.GetBool("Talk"));

            Engine.Run(0.2f);
            Assert.True(level._dictor.isPlaying);
            Assert.Equal("sds-19", level._dictor.clip.name);
            Assert.True(stewardess.GetBool("Talk"));
        }

        // Stand where the game's storing scene (Scene4) and reading level controller stand: injected by the scene context.
        class StoresOnDestroy : MonoBehaviour
        {
            public AContainerOfParams Params;
            IParametersBetweenScenesManager _manager;
            [Inject] void Construct(IParametersBetweenScenesManager manager) => _manager = manager;
            /// <summary>
            /// OnDestroy runs when LoadScene ends this scene, which stores the container before the
            /// next scene's Awake reads it.
            /// </summary>
            void OnDestroy() => _manager.SerializeInMemory(Params);
        }

        class ReadsOnAwake : MonoBehaviour
        {
            public AContainerOfParams Read;
            IParametersBetweenScenesManager _manager;
            [Inject] void Construct(IParametersBetweenScenesManager manager) => _manager = manager;
            void Awake() => Read = _manager.DeSerializeFromMemory();
        }

        [Fact]
        public void AContainerStoredWhenASceneEndsIsReadBackByTheNextSceneAfterTheLoad()
        {
            var names = new List<string> { "Fox_Papa", "Racoon_Grandma" };
            var colors = new List<ColorsEnum> { ColorsEnum.ORANGE, ColorsEnum.GREEN };
            var stored = new ParamsBetween_PassSeat_And_SecMeas(colors, names, false);
            ReadsOnAwake reader = null;
            Engine.SceneBuilders["SecurityMeasuresFastenBeltsMiniGame"] = () =>
            {
                new GameObject("SceneContext").AddComponent<SceneContext>();
                reader = new GameObject("Level").AddComponent<ReadsOnAwake>();
            };
            using (Engine.BuildScene())
            {
                new GameObject("SceneContext").AddComponent<SceneContext>();
                new GameObject("Level").AddComponent<StoresOnDestroy>().Params = stored;
            }
            // One frame lets the first scene's objects wake and be injected before the load.
            Engine.Frame();

            SceneManager.LoadScene("SecurityMeasuresFastenBeltsMiniGame");
            Engine.Frame();

            var read = Assert.IsType<ParamsBetween_PassSeat_And_SecMeas>(reader.Read);
            // The container read back is a different object with the same names, colours and false
            // flag, so it is rebuilt by the manager and not handed back by reference.
            Assert.NotSame(stored, read);
            Assert.Equal(names, read.GetNames());
            Assert.Equal(colors, read.GetColors());
            Assert.False(read.IsTwoPlusChosen());
        }
    }
}
