/*
 * Plays the preflight inspection on both visits, its outside view, the new feeding scene with the
 * captain's cut-scene after it, and the old feeding and harmful-passenger scenes. Each builder
 * makes the scene's objects and fills their private serialized fields by name through Set, so the
 * scene's own installers and controllers wire and run it. This class's RunUntil advances frames
 * and notes in heard every non-looping clip that starts. Tests then compare heard with expected
 * voice sequences. Taps are pointer clicks or world taps, each followed by about a tenth of a
 * second of frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.Character;
using AirportNew.ContainersOfSendParametersBetweenScenes;
using AirportNew.GamesInsidePlane.FeedPassengersMiniGame;
using AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.GamesInsidePlane.PreflightInspection;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.PassangersSeatingsMiniGame.Character;
using AirportNew.GamesInsidePlane.PreflightInspection.GeneralView;
using AirportNew.InitializerOnInit;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Preflight inspection (both visits), the plane's general view, feeding the passengers and the harmful
    // passenger: each scene built from the project's classes, started by the scene loader, played by taps.
    public class PreflightFeedHarmfulTests : GameTest
    {
        /// <summary>
        /// Filled by RunUntil for the whole test, in the order clips start. Its counterpart,
        /// playing, holds the clip each source played at the last frame, so a clip is added only
        /// when a source starts it or switches to another.
        /// </summary>
        readonly List<string> heard = new List<string>();
        Dictionary<AudioSource, string> playing = new Dictionary<AudioSource, string>();

        public PreflightFeedHarmfulTests()
        {
            // Gives the ProjectContext prefab its installer, so that shared services such as
            // IParametersBetweenScenesManager can be injected in every scene of the test.
            Resources.Load<GameObject>("ProjectContext").AddComponent<ProjectInstaller>();
        }


        /// <summary>
        /// Makes a named object, under parent when one is given, and returns the component added to
        /// it.
        /// </summary>
        static T Add<T>(string name, Transform parent = null) where T : Component
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Looks for the field on the runtime type and then on each base type in turn, reading only
        /// fields declared at that level. The field must exist somewhere up the chain, because the
        /// loop has no other way out.
        /// </summary>
        static object Get(object target, string field)
        {
            FieldInfo f = null;
            for (var t = target.GetType(); f == null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return f.GetValue(target);
        }

        /// <summary>
        /// A named 1 by 1 sprite with no texture, used where the scene only needs distinct sprites.
        /// </summary>
        static Sprite Picture(string name)
        {
            var sprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
            sprite.name = name;
            return sprite;
        }

        /// <summary>
        /// Makes count objects named name0, name1, and so on, and returns their components in that
        /// order.
        /// </summary>
        static List<T> Many<T>(string name, int count) where T : Component =>
            Enumerable.Range(0, count).Select(i => Add<T>(name + i)).ToList();

        static GameObject Child(Component c, string name) => Add<Transform>(name, c.transform).gameObject;

        // The boot scene: the ad manager and the scene loader, which opens the given scene first.
        SceneLoader Boot(Scenes first)
        {
            return StartLoader(first);
        }

        // Like GameTest.Reached, noting the clips heard on the way.
        new bool Reached(SceneLoader loader, Scenes scene, float max = 60f) =>
            RunUntil(() => loader.GetCurrentScene() == scene && !loader.IsLoadingLevel(), max);

        // Runs frames and notes every clip that starts playing (voices and sounds; music loops).
        bool RunUntil(Func<bool> condition, float max = 60f)
        {
            for (float t = 0; t <= max; t += 1f / 60f)
            {
                if (condition()) return true;
                Engine.Frame();
                // Takes a snapshot of the non-looping sources that are playing a clip. A clip
                // counts as heard when its source was silent at the last frame or was playing a
                // different clip; a clip replayed without a silent frame between is not counted
                // again.
                var now = Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && !s.loop && s.clip != null)
                    .ToDictionary(s => s, s => s.clip.name);
                foreach (var p in now)
                    if (!playing.TryGetValue(p.Key, out var was) || was != p.Value) heard.Add(p.Value);
                playing = now;
            }
            return condition();
        }

        /// <summary>
        /// Clicks the object, then runs about 0.1 seconds of frames so that the scene reacts and
        /// its clips get noted.
        /// </summary>
        void Tap(Component c)
        {
            UnityEngine.Pointer.Click(c.gameObject);
            RunUntil(() => false, 0.1f);
        }

        /// <summary>
        /// The scenes enable a panel's collider when it may be tapped, so this is how the test
        /// waits for the scene to move to the next step.
        /// </summary>
        static bool Unblocked(Component panel) => panel.GetComponent<Collider2D>().enabled;

        // ---------- Preflight inspection ----------

        class Cockpit
        {
            /// <summary>
            /// Handles to the cockpit's tappable objects, returned from the builder so that the
            /// test can tap them and check their levers.
            /// </summary>
            public PI_Panel Left, Center, Right;
            public PI_PanelDispatcher Dispatcher;
            public PI_PanelLeverBig Lever;
            public GameObject DispatcherScreen;
        }

        /// <summary>
        /// Each panel takes two clicks and has two levers. Their end points are at (0, 1, 0) and
        /// (1, 1, 0), and Lever0 must not reach (0, 1, 0) on an out-of-turn tap.
        /// </summary>
        static PI_Panel Panel(string name, PI_PanelNamesEnum panelName, Sprite green)
        {
            var panel = Add<PI_Panel>(name);
            panel.gameObject.AddComponent<BoxCollider2D>();
            Set(panel, "_maxClickCount", 2);
            Set(panel, "_panelName", panelName);
            Set(panel, "_glow", Child(panel, "Glow"));
            Set(panel, "_levers", Enumerable.Range(0, 2).Select(i => Child(panel, "Lever" + i).transform).ToList());
            Set(panel, "_endPointsOfLevers", Enumerable.Range(0, 2).Select(i =>
            {
                var end = Child(panel, "End" + i).transform;
                end.position = new Vector3(i, 1, 0);
                return end;
            }).ToList());
            Set(panel, "_indicators", Enumerable.Range(0, 2).Select(i => Child(panel, "Indicator" + i).AddComponent<SpriteRenderer>()).ToList());
            Set(panel, "_spriteIndicatorGreen", green);
            return panel;
        }

        /// <summary>
        /// The installer receives the level, dialog, character and tap controllers, and the tap
        /// controller receives every panel. The scene's own startup code then decides which panel
        /// is unblocked first.
        /// </summary>
        static Cockpit BuildCockpit()
        {
            var c = new Cockpit();
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var camera = MainCamera().GetComponent<Camera>();
            var characters = Add<PI_CharacterController>("Characters");
            // The three strings are field names on PI_CharacterController. Each one is given a
            // PI_Character with an Animator.
            foreach (var who in new[] { "_pilot", "_pilotSecond", "_dispatcher" })
            {
                var character = Add<Animator>(who).gameObject.AddComponent<PI_Character>();
                Set(characters, who, character);
            }
            // One sprite serves as the green indicator for all three panels.
            var green = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
            c.Left = Panel("PanelLeft", PI_PanelNamesEnum.PANEL_LEFT, green);
            c.Center = Panel("PanelCenter", PI_PanelNamesEnum.PANEL_CENTER, green);
            c.Right = Panel("PanelRight", PI_PanelNamesEnum.PANEL_RIGHT, green);
            c.Dispatcher = Add<PI_PanelDispatcher>("PanelDispatcher");
            c.Dispatcher.gameObject.AddComponent<BoxCollider2D>();
            c.DispatcherScreen = Child(c.Dispatcher, "Screen");
            Set(c.Dispatcher, "_screen", c.DispatcherScreen);
            Set(c.Dispatcher, "_dispatcher", Child(c.Dispatcher, "Dispatcher"));
            Set(c.Dispatcher, "_glow", Child(c.Dispatcher, "Glow"));
            c.Lever = Add<PI_PanelLeverBig>("PanelLeverBig");
            c.Lever.gameObject.AddComponent<BoxCollider2D>();
            Set(c.Lever, "_lever", Child(c.Lever, "Lever").transform);
            var end = Child(c.Lever, "End").transform;
            end.position = new Vector3(0, 2, 0);
            Set(c.Lever, "_endPointOfLever", end);
            Set(c.Lever, "_glow", Child(c.Lever, "Glow"));
            var tap = Add<PI_TapController>("TapController");
            Set(tap, "_panelLeft", c.Left);
            Set(tap, "_panelCenter", c.Center);
            Set(tap, "_panelRight", c.Right);
            Set(tap, "_panelDispatcher", c.Dispatcher);
            Set(tap, "_panelLeverBig", c.Lever);
            var dialogs = Add<PI_DialogController>("DialogController");
            var level = Add<PI_LevelController>("LevelController");
            Set(level, "_cameraMain", camera);
            var installer = Add<PI_ScriptsInstaller>("Installer");
            Set(installer, "_levelController", level);
            Set(installer, "_dialogController", dialogs);
            Set(installer, "_characterController", characters);
            Set(installer, "_tapController", tap);
            return c;
        }

[Fact]
        public void FirstPreflightVisitTakesThePanelsInOrderThenShowsThePlaneFromOutside()
        {
            Cockpit c = null;
            Engine.SceneBuilders["PreflightInspection"] = () => c = BuildCockpit();
            var loader = Boot(Scenes.PreflightInspection);
            Assert.True(Reached(loader, Scenes.PreflightInspection));

            // The scene starts with the left panel; tapping the center panel first must leave its
            // lever unmoved.
            Assert.True(RunUntil(() => Unblocked(c.Left)));
            Tap(c.Center);                               // out of turn: the center panel is still blocked
            Assert.NotEqual(new Vector3(0, 1, 0), c.Center.transform.Find("Lever0").position);
            // Two taps match _maxClickCount, which finishes the left panel and passes the turn to
            // the dispatcher.
            Tap(c.Left);
            Tap(c.Left);
            Assert.True(RunUntil(() => Unblocked(c.Dispatcher)));
            Tap(c.Dispatcher);
            Assert.True(c.DispatcherScreen.activeSelf);
            Assert.True(RunUntil(() => Unblocked(c.Center)));
            Tap(c.Center);
            Tap(c.Center);
            Assert.True(RunUntil(() => Unblocked(c.Right)));
            Tap(c.Right);
            Tap(c.Right);

            Assert.True(Reached(loader, Scenes.PreflightInspectionPlaneGeneralView));
            Assert.Equal(new[] { "hp-14", "p1-1", "p2-1", "p1-2", "dsp-2", "p2-3", "p1-3", "p2-4", "p1-4", "p2-5" },
                heard.Where(n => n != "Richagi"));
            // Six matches the accepted panel taps, two on each of the three panels. The refused
            // tap on the center panel adds none.
            Assert.Equal(6, heard.Count(n => n == "Richagi"));
            // The first visit leaves the flag at 1, which the second-visit test sets by hand.
            Assert.Equal(1, PlayerPrefs.GetInt("isPLEnteredSecondTime"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SecondPreflightVisitAsksTheDispatcherThenPullsTheBigLeverAndTakesOff()
        {
            // With the flag at 1, the scene takes the second-visit path: first the dispatcher,
            // then the big lever.
            PlayerPrefs.SetInt("isPLEnteredSecondTime", 1);
            Cockpit c = null;
            Engine.SceneBuilders["PreflightInspection"] = () => c = BuildCockpit();
            var loader = Boot(Scenes.PreflightInspection);
            Assert.True(Reached(loader, Scenes.PreflightInspection));

            Assert.True(RunUntil(() => Unblocked(c.Dispatcher)));
            Tap(c.Lever);                                // not yet: the lever waits for the dispatcher
            // A tap on the lever before the dispatcher leaves it at its start, the origin.
            Assert.Equal(Vector3.zero, c.Lever.transform.Find("Lever").position);
            Tap(c.Dispatcher);
            Assert.True(RunUntil(() => Unblocked(c.Lever)));
            Tap(c.Lever);
            // Once the lever is unblocked, one tap moves it to its end point at (0, 2, 0).
            Assert.Equal(new Vector3(0, 2, 0), c.Lever.transform.Find("Lever").position);

            Assert.True(Reached(loader, Scenes.Scene6_2));
            Assert.Equal(new[] { "p1-9", "p2-13", "dsp-3", "p2-14", "p1-10", "Shtyrval", "p2-15" }, heard);
            // The second visit resets the flag to 0.
            Assert.Equal(0, PlayerPrefs.GetInt("isPLEnteredSecondTime"));
            Assert.Empty(Engine.Exceptions);
        }

        // ---------- Plane general view ----------

        static T GvPanel<T>(string name) where T : PI_GV_ABasePanel
        {
            // Each outside panel has a collider, an animator whose Start flag the test reads, and
            // a glow child.
            var panel = Add<T>(name);
            panel.gameObject.AddComponent<BoxCollider2D>();
            Set(panel, "_animatorPanel", panel.gameObject.AddComponent<Animator>());
            Set(panel, "_glow", Child(panel, "Glow"));
            return panel;
        }

        [Fact]
        public void GeneralViewChecksElevatorsAileronsRudderAndEnginesThenGoesBackToTheCockpit()
        {
            var elevators = new List<PI_GV_ABasePanel>();
            var ailerons = new List<PI_GV_ABasePanel>();
            var engines = new List<PI_GV_ABasePanel>();
            PI_GV_ABasePanel rudder = null;
            Engine.SceneBuilders["PreflightInspectionPlaneGeneralView"] = () =>
            {
                new GameObject("SceneContext").AddComponent<SceneContext>();
                MainCamera();
                // Two elevators and two ailerons, created interleaved and kept in separate lists
                // for the tap controller.
                for (int i = 0; i < 2; i++)
                {
                    elevators.Add(GvPanel<PI_GV_PanelElevator>("Elevator" + i));
                    ailerons.Add(GvPanel<PI_GV_PanelAileron>("Aileron" + i));
                }
                rudder = GvPanel<PI_GV_PanelRudder>("Rudder");
                for (int i = 0; i < 4; i++)
                {
                    // The engines get ids 0 to 3 and a particle child each.
                    var engine = GvPanel<PI_GV_PanelEngine>("Engine" + i);
                    Set(engine, "_engineId", i);
                    Set(engine, "_particle", Child(engine, "Particle"));
                    engines.Add(engine);
                }
                var tap = Add<PI_GV_TapController>("TapController");
                Set(tap, "_panelsElevators", elevators);
                Set(tap, "_panelsAilerons", ailerons);
                Set(tap, "_panelRudder", rudder);
                Set(tap, "_panelsEngines", engines);
                var level = Add<PI_GV_LevelController>("LevelController");
                Set(level, "_planes", new List<Animator> { Add<Animator>("BackgroundPlane") });
                var installer = Add<PI_GV_ScriptsInstaller>("Installer");
                Set(installer, "_levelController", level);
                Set(installer, "_tapController", tap);
            };
            var loader = Boot(Scenes.PreflightInspectionPlaneGeneralView);
            Assert.True(Reached(loader, Scenes.PreflightInspectionPlaneGeneralView));

            Assert.True(RunUntil(() => Unblocked(elevators[0])));
            Tap(rudder);                                 // out of turn: nothing moves
            Assert.False(rudder.GetComponent<Animator>().GetBool("Start"));
            // Tapping either elevator, here the second, sets Start on both.
            Tap(elevators[1]);
            Assert.All(elevators, e => Assert.True(e.GetComponent<Animator>().GetBool("Start")));
            Assert.True(RunUntil(() => Unblocked(ailerons[0])));
            Tap(ailerons[0]);
            Assert.True(RunUntil(() => Unblocked(rudder)));
            Tap(rudder);
            Assert.True(RunUntil(() => Unblocked(engines[0])));
            // Every engine has to be tapped before the view goes back to the cockpit.
            foreach (var engine in engines)
                Tap(engine);

            Assert.True(Reached(loader, Scenes.PreflightInspection));
            // Only clips whose names start with p are compared. The engine clip must be heard four
            // times, once per engine tapped.
            Assert.Equal(new[] { "p1-5", "p2-6", "p1-6", "p2-7", "p1-7", "p2-8", "p1-8", "p2-9", "p2-10", "p2-11", "p2-12" },
                heard.Where(n => n.StartsWith("p")));
            Assert.Equal(4, heard.Count(n => n == "Tyrbinu samoleta"));
            Assert.Empty(Engine.Exceptions);
        }

        // ---------- Feeding the passengers (new) and the captain's cut-scene after it ----------

        // Stands where the seating scene's level controller stands: it stores its parameters as it ends.
        class SeatingLeavesParams : MonoBehaviour
        {
            public AContainerOfParams Params;
            IParametersBetweenScenesManager _manager;
            [Inject] void Construct(IParametersBetweenScenesManager manager) => _manager = manager;
            void OnDestroy() => _manager.SerializeInMemory(Params);
        }

        class FeedCabin
        {
            /// <summary>
            /// The parts of the feeding scene the test reads or taps.
            /// </summary>
            public FP_FoodController Food;
            public List<Chair> Chairs;
            public List<ACharacter> Passengers;
            public List<FP_DisLike> DisLikes;
            public Image Bar;
        }

        static FeedCabin BuildFeedCabin(List<string> names)
        {
            var c = new FeedCabin();
            new GameObject("SceneContext").AddComponent<SceneContext>();
            MainCamera();
            var characters = Add<FP_CharacterController>("Characters");
            var stewardess = Add<Animator>("Stewardess").gameObject.AddComponent<FeedingStewardess>();
            Set(stewardess, "_animatorOfTrolley", Add<Animator>("Trolley"));
            Set(characters, "_stewardess", stewardess);
            // The passengers are created in reverse name order. The test later expects them seated
            // left to right in names order, so the seating follows the stored names and not the
            // creation order.
            c.Passengers = names.AsEnumerable().Reverse().Select(n => (ACharacter)Add<Animator>(n).gameObject.AddComponent<PassengerInPlaneHungry>()).ToList();
            Set(characters, "_passengers", c.Passengers.ToList());
            // One seat point per passenger along y -1, from x -3 upward. Six names give x -3 to 2.
            var points = Many<Transform>("Seat", names.Count);
            for (int i = 0; i < points.Count; i++) points[i].position = new Vector3(i - 3, -1, 0);
            Set(characters, "_chairsPointsForPassengers", points);
            var end = Add<Transform>("EndOfWalk");
            end.position = new Vector3(5, 0, 0);
            var away = Add<Transform>("OutOfCamera");
            away.position = new Vector3(12, 0, 0);
            Set(characters, "_endOfWalk", end);
            Set(characters, "_outOfCamera", away);
            // The walk to the seats takes four seconds.
            Set(characters, "_timeOfWalk", 4f);
            var clouds = Add<FP_CloudsController>("Clouds");
            Set(clouds, "_listOfClouds", Many<Transform>("Cloud", 6));
            var ground = Add<FP_GroundBGController>("Ground");
            Set(ground, "_containerOfGroundBgElements", Many<BackgroundEarthElement>("Earth", 1));
            var turbine = Add<FP_TurbineController>("Turbine");
            Set(turbine, "_spritesOfTurbineContainer", new List<Sprite> { Picture("t0"), Picture("t1") });
            Set(turbine, "_turbineSprRendere", Add<SpriteRenderer>("TurbineSprite"));
            c.Food = Add<FP_FoodController>("Food");
            // Twelve products to choose wishes from, and three trolley slots that show the
            // products on offer.
            Set(c.Food, "_products", Enumerable.Range(0, 12).Select(i => Picture("product" + i)).ToList());
            Set(c.Food, "_spriteRenderersOnTable", Many<SpriteRenderer>("OnTrolley", 3));
            var tap = Add<FP_TapController>("TapController");
            var chairs = Add<FP_ChairController>("Chairs");
            c.Chairs = Many<Chair>("Chair", names.Count);
            foreach (var chair in c.Chairs) Set(chair, "_spriteOfBackrest", chair.gameObject.AddComponent<SpriteRenderer>());
            Set(chairs, "_chairsContainer", c.Chairs);
            var prompts = Add<FP_CloudPromptsController>("Prompts");
            Set(prompts, "_cloudOnTable", Add<SpriteRenderer>("CloudOnTable"));
            Set(prompts, "_foodsSpritesRends", Many<SpriteRenderer>("CloudFood", 3));
            var wishes = Many<FP_CloudPromptObject>("Wish", names.Count);
            foreach (var wish in wishes)
            {
                wish.gameObject.AddComponent<Animator>();
                Set(wish, "_sprite", wish.gameObject.AddComponent<SpriteRenderer>());
                Set(wish, "_wishItem", Child(wish, "Item").AddComponent<SpriteRenderer>());
            }
            Set(prompts, "_cloudsUnderPassengers", wishes.Cast<AFP_PromptObject>().ToList());
            var likes = Add<FP_LikesController>("Likes");
            // Two bar images. The second one is the fill the test reads, and it starts at 0.
            var bar = Many<Image>("Bar", 2);
            c.Bar = bar[1];
            c.Bar.fillAmount = 0;
            Set(likes, "_progressBarImages", bar);
            Set(likes, "_likeDisplay", Add<Text>("LikeDisplay"));
            Set(likes, "_likes", Many<FP_Like>("Like", names.Count));
            c.DisLikes = Many<FP_DisLike>("DisLike", names.Count);
            Set(likes, "_disLikes", c.DisLikes);
            Add<FP_LevelController>("LevelController");
            var installer = Add<FP_DependenciesInstaller>("Installer");
            Set(installer, "_dialogController", Add<FP_DialogController>("DialogController"));
            Set(installer, "_loadLevelController", Add<FP_LoadLevelController>("LoadLevelController"));
            Set(installer, "_characterController", characters);
            Set(installer, "_cloudController", clouds);
            Set(installer, "_groundController", ground);
            Set(installer, "_turnineController", turbine);
            Set(installer, "_foodController", c.Food);
            Set(installer, "_tapController", tap);
            Set(installer, "_chairController", chairs);
            Set(installer, "_cloudPromptsController", prompts);
            Set(installer, "_likesController", likes);
            return c;
        }

        /// <summary>
        /// Serves as the HarmfulClient scene in the feeding test, as the captain's cut-scene. It
        /// has a captain, a display, a camera controller, three cabin clouds and two sky clouds,
        /// and a ground strip, all wired through the installer.
        /// </summary>
        static void BuildCaptainsCabin()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var camera = MainCamera().GetComponent<Camera>();
            var characters = Add<HC_CharacterController>("Characters");
            Set(characters, "_captain", Add<Animator>("Captain").gameObject.AddComponent<CaptainOfPlane>());
            var display = Add<HC_DisplayController>("Display");
            Set(display, "_display", Add<SpriteRenderer>("DisplaySprite"));
            var cameraController = Add<HC_CameraController>("Camera");
            Set(cameraController, "_camera", camera);
            var clouds = Add<HC_CloudController>("Clouds");
            Set(clouds, "_cloudsInPilotCabin", Many<Transform>("CabinCloud", 3));
            Set(clouds, "_listOfClouds", Many<Transform>("Cloud", 2));
            var ground = Add<HC_GroundBGController>("Ground");
            Set(ground, "_containerOfGroundBgElements", Many<BackgroundEarthElement>("Earth", 1));
            Add<HC_LevelController>("LevelController");
            var installer = Add<HC_DependenciesInstaller>("Installer");
            Set(installer, "_loadLevelController", Add<HC_LoadLevelController>("LoadLevelController"));
            Set(installer, "_characterController", characters);
            Set(installer, "_dialogController", Add<HC_DialogController>("DialogController"));
            Set(installer, "_displayController", display);
            Set(installer, "_cameraController", cameraController);
            Set(installer, "_cloudController", clouds);
            Set(installer, "_groundBGController", ground);
        }

        [Fact]
        public void FeedingGivesWishesFromTheTrolleyUntilFifteenLikesThenTheCaptainsCutSceneLeadsToTheMap()
        {
            // Six names with six alternating colours. SeatingLeavesParams stores them as the
            // seating parameters.
            var names = new List<string> { "Fox_Papa", "Racoon_Grandma", "Pig_Mama", "Dog_Papa", "Cat_Mama", "Sheep_Girl" };
            var colors = new List<ColorsEnum> { ColorsEnum.ORANGE, ColorsEnum.GREEN, ColorsEnum.ORANGE, ColorsEnum.GREEN, ColorsEnum.ORANGE, ColorsEnum.GREEN };
            FeedCabin c = null;
            Engine.SceneBuilders["FeedPassengers"] = () => c = BuildFeedCabin(names);
            // After feeding, the loader opens HarmfulClient, which here is the captain's
            // cut-scene.
            Engine.SceneBuilders["HarmfulClient"] = BuildCaptainsCabin;
            SceneLoader loader;
            using (Engine.BuildScene())
            {
                loader = Boot(Scenes.FeedPassengers);
                new GameObject("SceneContext").AddComponent<SceneContext>();
                Add<SeatingLeavesParams>("SeatingLevel").Params = new ParamsBetween_PassSeat_And_SecMeas(colors, names, false);
            }
            Assert.True(Reached(loader, Scenes.FeedPassengers));
            // Seated by the names the seating scene left, in its order.
            Assert.Equal(names, c.Passengers.OrderBy(p => p.transform.position.x).Select(p => p.name));
            // Reads each chair's click element and the products on the trolley. canClick reads the
            // private _isCanClick flag through reflection.
            var clicks = c.Chairs.Select(ch => ch.GetComponent<AFPClickElement>()).ToList();
            var trolley = c.Food.GetEnumTableProducts();
            Func<AFPClickElement, bool> canClick = e => (bool)Get(e, "_isCanClick");

            Assert.True(RunUntil(() => clicks.Any(canClick)));
            // A chair whose wish is not on the trolley must exist among the clickable ones.
            // Tapping it shows that chair's dislike by index and plays "wrong", and the bar stays
            // at 0.
            var wrong = clicks.First(e => canClick(e) && !trolley.Contains(e.GetWish()));
            Tap(wrong);                                  // a wish that is not on the trolley
            Assert.True(c.DisLikes[wrong.GetIndex()].gameObject.activeSelf);
            Assert.Contains("wrong", heard);
            Assert.Equal(0f, c.Bar.fillAmount);

            float fill = 0;
            Func<AFPClickElement, bool> wanted = e => canClick(e) && trolley.Contains(e.GetWish());
            // Taps every clickable chair whose wish is on the trolley, waits for the next ones and
            // repeats until the bar is nearly full. The loop stops early if no such chair appears
            // within 60 seconds.
            while (fill < 0.98f && RunUntil(() => clicks.Any(wanted)))
            {
                foreach (var e in clicks.Where(wanted).ToList())
                    Tap(e);
                fill = c.Bar.fillAmount;
            }
            // The bar must end full, to three decimals, before the cut-scene and the map follow
            // with progress 8.
            Assert.Equal(1f, fill, 3);

            Assert.True(Reached(loader, Scenes.HarmfulClient));
            Assert.True(Reached(loader, Scenes.Map));
            Assert.Equal(8, PlayerPrefs.GetInt("scenes_games_complete"));
            // The distinct voices from these three groups must appear in this order.
            Assert.Equal(new[] { "sds-32", "sds-33", "sds-36", "p1-11", "hp-71" },
                heard.Where(n => n.StartsWith("sds") || n.StartsWith("p1") || n.StartsWith("hp")).Distinct());
            Assert.Empty(Engine.Exceptions);
        }

        // ---------- The old feeding and harmful-passenger scenes ----------

        void TapAt(Component c)
        {
            // Taps the world position of the object, so the tap goes to whatever collider is
            // there.
            UnityEngine.Pointer.TapWorld(c.transform.position);
            RunUntil(() => false, 0.1f);
        }

        static Stewardess OldStewardess() => Add<Animator>("Stewardess").gameObject.AddComponent<Stewardess>();

        // Six passengers on chairs 0..5 of rows A, B, C (and an empty row D), as the old scenes hold them.
        static List<T> OldCabin<T>(List<MyChair> chairs, List<ChairsRow> rows, Action<T> more) where T : MyPassangerBase
        {
            // Four rows typed 0 to 3 with stewardess stands at x 0, 2, 4 and 6. Row D gets no
            // passenger.
            for (int i = 0; i < 4; i++)
            {
                var row = Add<ChairsRow>("Row" + i);
                row.type = (ChairRow)i;
                Set(row, "forCameraPosition", Child(row, "Camera").transform);
                var stand = Child(row, "Stewardess").transform;
                stand.position = new Vector3(i * 2, 0, 0);
                Set(row, "forStewardessPosition", stand);
                rows.Add(row);
            }
            var passengers = new List<T>();
            // Six chairs at x 0 to 10, in steps of 2, with ids 0 to 5. Each passenger is named
            // after (Passanger)i, and more adds the parts that only one of the two scenes needs.
            for (int i = 0; i < 6; i++)
            {
                var chair = Add<MyChair>("Chair" + i);
                chair.gameObject.AddComponent<Animator>();
                chair.id = i;
                chair.transform.position = new Vector3(i * 2, 0, 0);
                Set(chair, "sitPoint", Child(chair, "Seat").transform);
                Set(chair, "_back", chair.gameObject.AddComponent<SpriteRenderer>());
                chairs.Add(chair);
                var go = new GameObject(((Passanger)i).ToString());
                go.AddComponent<Animator>();
                Set(go.AddComponent<SM_Passenger>(), "_spriteRendererContainer", new List<SpriteRenderer>());
                var passenger = go.AddComponent<T>();
                Set(passenger, "_passanger", (Passanger)i);
                more(passenger);
                passengers.Add(passenger);
            }
            return passengers;
        }

        /// <summary>
        /// Items line up along y -4 at x = 1.5i - 4, so item 0 is at -4 and item 5 at 3.5.
        /// </summary>
        static T Item<T>(string name, int i) where T : ItemBase
        {
            var item = Add<T>(name);
            item.transform.position = new Vector3(i * 1.5f - 4, -4, 0);
            item.gameObject.AddComponent<BoxCollider2D>();
            Set(item, "_sprRenderer", item.gameObject.AddComponent<SpriteRenderer>());
            return item;
        }

        [Fact]
        public void OldFeedingServesEachRowTheFoodItWishesThenGoesToTheHarmfulClient()
        {
            // Clears the cross-scene data so that this scene starts without anything left from an
            // earlier run.
            CroossSceneData.Clear();
            List<MyPassangerFeed> passengers = null;
            List<MyFood> foods = null;
            Engine.SceneBuilders["FeedPassengers"] = () =>
            {
                MainCamera();
                var chairs = new List<MyChair>();
                var rows = new List<ChairsRow>();
                var kinds = new[] { Food.Banana, Food.Bread, Food.Cheese, Food.Ham, Food.Pear, Food.Water };
                passengers = OldCabin<MyPassangerFeed>(chairs, rows, p =>
                {
                    var tray = Child(p, "Tray").AddComponent<PersonTray>();
                    // Each tray has one sprite per food kind. The test checks that the sprite of
                    // the served wish is enabled.
                    Set(tray, "_foodSets", kinds.Select(k => new FoodSet { type = k, _sprRenderer = Child(tray, k.ToString()).AddComponent<SpriteRenderer>() }).ToList());
                    Set(p, "_tray", tray);
                });
                foods = kinds.Select((k, i) => { var f = Item<MyFood>(k.ToString(), i); f.type = k; return f; }).ToList();
                var game = Add<FeedGameController>("FeedGameController");
                game.dictor = game.gameObject.AddComponent<AudioSource>();
                game.Steps = game.gameObject.AddComponent<AudioSource>();
                Set(game, "_stewardess", OldStewardess());
                Set(game, "_pessengersAll", passengers);
                Set(game, "_chairs", chairs);
                Set(game, "_chairsRows", rows);
                Set(game, "_foods", foods);
            };
            var loader = Boot(Scenes.FeedPassengers);
            Assert.True(Reached(loader, Scenes.FeedPassengers));

            var order = new List<Passanger>();
            // Six serves. Each waits until the food colliders are enabled, then serves the first
            // passenger who has a wish and is not yet complete.
            for (int served = 0; served < 6; served++)
            {
                Assert.True(RunUntil(() => foods[0].GetComponent<Collider2D>().enabled));
                var passenger = passengers.First(p => p.GetWish() != null && !p.IsComplete());
                var wish = passenger.GetWish().type;
                if (served == 0)
                {
                    TapAt(foods.First(f => f.type != wish));   // the wrong food is refused
                    Assert.False(passenger.IsComplete());
                    // The refused food leaves the passenger incomplete and sets BecomeSad on the
                    // passenger's animator.
                    Assert.True(passenger.GetComponent<Animator>().GetBool("BecomeSad"));
                }
                TapAt(foods.First(f => f.type == wish));
                Assert.True(RunUntil(passenger.IsComplete, 2f));
                Assert.True(passenger.transform.Find("Tray/" + wish).GetComponent<SpriteRenderer>().enabled);
                order.Add(passenger.GetPassangerType());
            }

            Assert.True(Reached(loader, Scenes.HarmfulClient));
            // The expected serving order, recorded one passenger type per serve.
            Assert.Equal(new[] { Passanger.Leo_Grandpa, Passanger.Racoon, Passanger.George, Passanger.Peppa, Passanger.Papa, Passanger.Mama }, order);
            Assert.Equal(new[] { "hp-13", "sds-35", "sds-34", "sds-36" }, heard.Where(n => n.StartsWith("hp") || n.StartsWith("sds")).Distinct());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void OldHarmfulPassengersRingTheAlarmGetTheWantedItemAndTheMapOpensWithProgressEight()
        {
            CroossSceneData.Clear();
            List<MyPassangerHarmful> passengers = null;
            List<MyItem> items = null;
            Engine.SceneBuilders["HarmfulClient"] = () =>
            {
                MainCamera();
                var chairs = new List<MyChair>();
                var rows = new List<ChairsRow>();
                passengers = OldCabin<MyPassangerHarmful>(chairs, rows, p =>
                {
                    // Each alarm sits 1.5 above its passenger, with a circle collider and two
                    // lamps that start hidden.
                    var alarm = Child(p, "Alarm");
                    alarm.transform.localPosition = new Vector3(0, 1.5f, 0);
                    var a = alarm.AddComponent<Alarm>();
                    Set(a, "coll", alarm.AddComponent<CircleCollider2D>());
                    Set(a, "_listLamps", new List<GameObject> { Child(a, "Lamp"), Child(a, "LampRed") });
                    foreach (Transform lamp in a.transform) lamp.gameObject.SetActive(false);
                    Set(p, "_alarm", a);
                });
                // One item for every HarmfulItem value, lined up along the bottom.
                var kinds = (HarmfulItem[])Enum.GetValues(typeof(HarmfulItem));
                items = kinds.Select((k, i) => { var it = Item<MyItem>(k.ToString(), i); it.type = k; return it; }).ToList();
                var game = Add<HarmfulGameController>("HarmfulGameController");
                game.dictor = game.gameObject.AddComponent<AudioSource>();
                game.Steps = game.gameObject.AddComponent<AudioSource>();
                var stewardess = OldStewardess();
                // The stewardess starts at x 7, and speedMove sets how fast she walks between
                // rows.
                stewardess.transform.position = new Vector3(7, 0, 0);
                Set(game, "_stewardess", stewardess);
                Set(game, "_pessengersAll", passengers);
                Set(game, "_chairs", chairs);
                Set(game, "_chairsRows", rows);
                Set(game, "_allItemSets", kinds.Select(k => new ItemSet { type = k, sprite = Picture(k.ToString()), scale = Vector2.one }).ToList());
                Set(game, "_items", items);
                Set(game, "speedMove", 0.5f);
            };
            var loader = Boot(Scenes.HarmfulClient);
            Assert.True(Reached(loader, Scenes.HarmfulClient));

            // A passenger is ringing while the alarm's collider is enabled. The p check skips
            // passengers whose objects are destroyed.
            Func<MyPassangerHarmful> ringing = () => passengers.FirstOrDefault(p => p && p.GetAllarm().GetComponent<Collider2D>().enabled);
            int served = 0;
            // Serves ringing passengers as long as one appears before the map opens. The loop ends
            // when the map comes with nobody ringing, or when the 60-second wait runs out.
            while (RunUntil(() => ringing() != null || loader.GetCurrentScene() == Scenes.Map) && ringing() != null)
            {
                var passenger = ringing();
                // Only the first ringing passenger must be very harmful.
                Assert.Equal(served == 0, passenger.IsVeryHarmful());
                TapAt(passenger.GetAllarm());
                Assert.True(RunUntil(() => items[0].GetComponent<Collider2D>().enabled));
                var wish = passenger.GetWish().type;
                if (served == 0)
                {
                    TapAt(items.First(it => it.type != wish));  // the wrong item is refused
                    Assert.False(passenger.IsComplete());
                }
                TapAt(items.First(it => it.type == wish));
                Assert.True(RunUntil(passenger.IsComplete, 2f));
                served++;
            }

            Assert.True(Reached(loader, Scenes.Map));
            // Two or three passengers get served. Afterwards the progress is 8, both voices have
            // been heard and the cross-scene data is empty.
            Assert.InRange(served, 2, 3);
            Assert.Equal(8, PlayerPrefs.GetInt("scenes_games_complete"));
            Assert.Contains("sds-35", heard);
            Assert.Contains("sds-34", heard);
            Assert.Empty(CroossSceneData.GetData());
            Assert.Empty(Engine.Exceptions);
        }
    }
}
