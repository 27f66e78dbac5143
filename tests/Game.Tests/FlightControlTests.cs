/*
 * Builds small landing-game scenes in code and drives them through the GameTest engine helpers,
 * asserting what the player sees after taps. Child, Zone and Aircraft assemble the hierarchy that
 * LendingArea and PlaneController are given. StartRound registers a scene builder for
 * "FlightControl", starts the loader and waits until the builder has made a GameManager and
 * loading has finished. The saved tutorial flag decides the path: set, and a round starts at once;
 * unset, and the tutorial plays first and then turns the game on. Each test also checks that
 * Engine.Exceptions stayed empty.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Game._Airport_New.Scripts._Telvivik;
using FenveFen;
using FlightControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The landing game: a round on the saved level's map, and the tutorial on the first play.
    public class FlightControlTests : GameTest
    {
        static Transform Child(Transform parent, string name, Vector3 at)
        {
            var child = new GameObject(name).transform;
            // The parent is set before the position, so at is a world position, not one relative
            // to parent.
            child.SetParent(parent);
            child.position = at;
            return child;
        }

        // A landing zone as the maps hold it: LendingArea, its landing point with the tapped marker (tagged with the
        // zone's colour) under it, and one runway light.
        static LendingArea Zone(Transform map, string colour, Vector3 at)
        {
            var zone = Child(map, colour + "Zone", at);
            // Point sits under the zone and Marker under Point, all at the same spot; the marker
            // carries the colour tag, which Aircraft also puts on the plane.
            Child(Child(zone, "Point", at), "Marker", at).gameObject.tag = colour;
            // The collider lets a tap at the zone's position hit the marker.
            zone.Find("Point/Marker").gameObject.AddComponent<BoxCollider>();
            var lights = Child(zone, "Lights", at);
            // Only this light gets a child; Lit reads its active flag, and Lights2 stays empty.
            Child(lights, "Light", at).gameObject.AddComponent<Animator>();
            var area = zone.gameObject.AddComponent<LendingArea>();
            area.landing = LendingArea.TypeLanding.plane;
            area.LightsPoint1 = lights;
            area.LightsPoint2 = Child(zone, "Lights2", at);
            return area;
        }

        static PlaneController Aircraft(GameObject plane, string colour, PlaneController.TypeLand kind)
        {
            plane.tag = colour;
            plane.AddComponent<AudioSource>();
            var controller = plane.AddComponent<PlaneController>();
            controller.CurrentState = kind;
            // Three sprite children, all at the plane's position; the round test expects the third
            // one enabled once the plane is tapped.
            controller.PlaneSprites = Enumerable.Range(0, 3).Select(i => Child(plane.transform, "Sprite" + i, plane.transform.position)).ToList();
            controller.PlaneSprites.ForEach(s => s.gameObject.AddComponent<SpriteRenderer>());
            controller.Attention = Child(plane.transform, "Attention", plane.transform.position);
            controller.Attention.gameObject.AddComponent<Animator>();
            return controller;
        }

        static bool Lit(LendingArea zone) => zone.transform.Find("Lights/Light").gameObject.activeSelf;

        /// <summary>
        /// The RectTransform is added when the object is created, before the UI component, as uGUI
        /// elements use one.
        /// </summary>
        static T Ui<T>(string name) where T : Component => new GameObject(name, typeof(RectTransform)).AddComponent<T>();

        // Loads the landing game with the map and one aircraft kind, poolSize of it in the pool.
        static GameManager StartRound(GameObject map, GameObject planePrefab, int poolSize, out SceneLoader loader)
        {
            // Stays null until the loader runs the builder below, and the wait on the last line
            // polls for it.
            GameManager game = null;
            // Replaces any builder already registered under this name.
            Engine.SceneBuilders["FlightControl"] = () =>
            {
                MainCamera();
                var root = new GameObject("Game");
                // The game is built switched off and handed to FlightEnterScript as Game; the
                // tutorial test shows that script switching Game on.
                root.SetActive(false);
                var gm = Child(root.transform, "GameManager", Vector3.zero).gameObject;
                game = gm.AddComponent<GameManager>();
                game.Maps = new List<GameObject> { map };
                game.LevelTime = Ui<Text>("Time");
                game.TimeBar = Ui<Image>("TimeBar");
                game.ProgressBar = Ui<Slider>("Progress");
                game.ScoreStar = Ui<Image>("ScoreStar");
                game.Stars = Enumerable.Range(0, 3).Select(i => Ui<Image>("Star" + i)).ToList();
                // Stars start hidden so the round test can see them turn on.
                game.Stars.ForEach(s => s.enabled = false);
                game.PauseButton = Ui<Image>("Pause").rectTransform;
                game.PauseMenu = Ui<Image>("PauseMenu").rectTransform;
                game.GameOver = Ui<Image>("GameOver").rectTransform;
                game.Win = Ui<Image>("Win").rectTransform;
                game.GameOver.gameObject.SetActive(false);
                game.Win.gameObject.SetActive(false);
                game.PlaneStar = Resources.Load<GameObject>("PlaneStar");
                game.Peppa = new GameObject("Peppa").transform;
                game.Peppa.gameObject.AddComponent<Animator>();
                gm.AddComponent<PoolManager>();
                var planes = gm.AddComponent<PlaneManager>();
                planes.prefabs = new List<GameObject> { planePrefab };
                planes.WaterPlanes = new List<GameObject>();
                planes.BluePlanes = new List<GameObject>();
                // Min and max are equal, so the pool holds exactly poolSize aircraft.
                planes.SpawnMinMaxCount = new Vector2(poolSize, poolSize);
                planes.Poolholder = Child(root.transform, "Pool", Vector3.zero);
                planes.createPoints = new List<Transform> { Child(root.transform, "West", new Vector3(-6, -4, 0)), Child(root.transform, "South", new Vector3(0, -4, 0)) };
                planes.createPoints.ForEach(p => p.gameObject.AddComponent<CreationPoint>());
                game.InputManager = Child(root.transform, "Input", Vector3.zero).gameObject.AddComponent<FlightControl.InputManager>();
                var enter = new GameObject("FlightEnter").AddComponent<FlightEnterScript>();
                enter.Game = root;
                // An empty array: no tutorial objects exist in a round.
                enter.TutorialObjects = new GameObject[0];
            };
            loader = StartLoader(Scenes.FlightControl);
            // An out parameter can't be captured by a lambda in C#, so the wait below reads this
            // copy.
            var started = loader;
            Assert.True(Engine.RunUntil(() => game != null && !started.IsLoadingLevel(), 10f));
            return game;
        }

        [Fact]
        public void ARoundLandsThePlaneInItsZoneRefusesAnotherAndExitSavesTheNextLevel()
        {
            // Marks the tutorial as seen, so the round starts without it.
            PlayerPrefs.SetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN, 1);
            var map = Resources.Load<GameObject>("FlightMap");
            var myMap = map.AddComponent<MyMap>();
            // One landing reaches the target, so the progress bar is expected at exactly 1.
            myMap.TargetLandPlane = 1;
            var red = Zone(map.transform, "red", new Vector3(-4, 3, 0));
            var blue = Zone(map.transform, "blue", new Vector3(4, 3, 0));
            // Both zones go in the big list, as the aircraft is Big; only colour tells them apart.
            myMap.lendingBig = new List<LendingArea> { red, blue };
            var planePrefab = Resources.Load<GameObject>("RedPlane");
            Aircraft(planePrefab, "red", PlaneController.TypeLand.Big).MoveTarget = Child(planePrefab.transform, "Ahead", Vector3.up);
            // The collider the tap hits is tagged "plane".
            Child(planePrefab.transform, "Hit", Vector3.zero).gameObject.AddComponent<BoxCollider>().tag = "plane";

            // A pool of one means FindObjectOfType below finds the only aircraft.
            var game = StartRound(map, planePrefab, 1, out var loader);

            // The player taps the aircraft, then the blue zone: refused; then the red zone of its colour.
            var plane = Object.FindObjectOfType<PlaneController>();
            ClickAt(plane.transform.position);
            Assert.True(plane.PlaneSprites[2].GetComponent<SpriteRenderer>().enabled);
            var redZone = Object.FindObjectsOfType<LendingArea>().First(z => z.name == "redZone");
            var blueZone = Object.FindObjectsOfType<LendingArea>().First(z => z.name == "blueZone");
            ClickAt(blueZone.transform.position);
            // The refused zone leaves the plane flying, with nothing assigned.
            Assert.False(plane.InUse);
            Assert.True(plane.KeepMoving);
            ClickAt(redZone.transform.position);
            Assert.True(plane.InUse);
            // A round parents the plane to the zone's Point; the tutorial test expects the Marker
            // instead.
            Assert.Equal(redZone.transform.Find("Point"), plane.transform.parent);

            // It flies its path, lands, and the star fills the bar to the target: the round ends with three stars.
            Assert.True(Engine.RunUntil(() => game.Win.gameObject.activeSelf, 20f));
            Assert.Equal(1f, game.ProgressBar.value);
            // The stars are checked only after two more seconds, not at the moment Win shows.
            Engine.Run(2f);
            Assert.All(game.Stars, s => Assert.True(s.enabled));
            Assert.Empty(Engine.Exceptions);

            game.Exit();
            Assert.True(Engine.RunUntil(() => loader.GetCurrentScene() == Scenes.Map && !loader.IsLoadingLevel(), 10f));
            // Leaving the round stores levelIndex as 1.
            Assert.Equal(1, PlayerPrefs.GetInt("levelIndex"));
        }

        [Fact]
        public void AircraftArriveMoreOftenAsTheRoundGoesOn()
        {
            PlayerPrefs.SetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN, 1);
            var map = Resources.Load<GameObject>("FlightMap");
            // 1000 s is longer than the 690 s simulated below, so the round can't end before the
            // last count.
            map.AddComponent<MyMap>().TimeLevel = 1000;
            var planePrefab = Resources.Load<GameObject>("RedPlane");
            Aircraft(planePrefab, "red", PlaneController.TypeLand.Big).MoveTarget = Child(planePrefab.transform, "Ahead", Vector3.up);
            StartRound(map, planePrefab, 8, out _);
            // Passing true also finds inactive objects, so aircraft still waiting in the pool are
            // counted.
            var planes = Object.FindObjectsOfType<PlaneController>(true);
            var flying = planes.Select(p => p.UsingInPool).ToArray();
            // Counts every change of an aircraft from not in use to in use, one arrival each,
            // checked every 0.1 s frame.
            int Arrivals(float seconds)
            {
                int count = 0;
                for (float t = 0; t < seconds; t += 0.1f)
                {
                    Engine.Frame(0.1f);
                    for (int i = 0; i < planes.Length; i++)
                    {
                        if (planes[i].UsingInPool && !flying[i]) count++;
                        flying[i] = planes[i].UsingInPool;
                    }
                }
                return count;
            }

            int first = Arrivals(90f);
            // Throws these 510 s away, so the last window starts at 600 s.
            Arrivals(510f);
            // A new aircraft comes every 12 s at first; every 45 s the wait shortens, down to 6 s.
            Assert.True(Arrivals(90f) > first + 3);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheFirstPlayRunsTheTutorialsFourLandingsAndThenStartsTheGame()
        {
            MainCamera();
            GameObject tutorialRoot, gameRoot;
            TutorialManager tutorial;
            LendingArea big, small;
            // Both roots are built inactive inside the builder; the checks after it show
            // FlightEnterScript turning the tutorial on.
            using (Engine.BuildScene())
            {
                gameRoot = new GameObject("Game");
                gameRoot.SetActive(false);
                tutorialRoot = new GameObject("TutorialObjects");
                tutorialRoot.SetActive(false);
                var map = Child(tutorialRoot.transform, "Map", Vector3.zero).gameObject.AddComponent<MyMap>();
                big = Zone(map.transform, "red", new Vector3(-2, 1, 0));
                small = Zone(map.transform, "blue", new Vector3(2, 1, 0));
                map.lendingBig = new List<LendingArea> { big };
                map.lendingSmall = new List<LendingArea> { small };
                tutorial = Child(tutorialRoot.transform, "Tutorial", Vector3.zero).gameObject.AddComponent<TutorialManager>();
                tutorial.gameObject.AddComponent<TutorialInput>();
                tutorial.Map = map;
                tutorial.Finger = Child(tutorialRoot.transform, "Finger", new Vector3(5, -4, 0));
                tutorial.Breakpoints = Enumerable.Range(0, 4).Select(i => Child(tutorialRoot.transform, "Break" + i, new Vector3(0, -2, 0))).ToArray();
                // Targets alternate big, small, big, small, matching the plane kinds made below.
                tutorial.TargetPoints = Enumerable.Range(0, 4).Select(i => (i % 2 == 0 ? big : small).transform).ToArray();
                tutorial.Planes = Enumerable.Range(0, 4).Select(i =>
                {
                    // Planes stand at x = -7 and y = -4, -2, 0 and 2.
                    var plane = Child(tutorialRoot.transform, "Plane" + i, new Vector3(-7, -4 + 2 * i, 0)).gameObject;
                    plane.AddComponent<BoxCollider2D>();
                    // Even planes are red and Big, odd ones blue and Small, so planes 0 and 2 go
                    // to the big zone and 1 and 3 to the small one.
                    return i % 2 == 0 ? Aircraft(plane, "red", PlaneController.TypeLand.Big) : Aircraft(plane, "blue", PlaneController.TypeLand.Small);
                }).ToArray();
                var enter = new GameObject("FlightEnter").AddComponent<FlightEnterScript>();
                enter.TutorialObjects = new[] { tutorialRoot };
                enter.Game = gameRoot;
                enter.Tutorial = tutorial;
            }
            Assert.True(tutorialRoot.activeSelf);
            Assert.True(FlightEnterScript.TutorialMode);
            // The first play saves the tutorial flag as 1, so the next start goes straight to a
            // round.
            Assert.Equal(1, PlayerPrefs.GetInt(Airport3Parameters.FLIGHT_GAME_TUTORIAL_SHOWN));

            var planes = tutorial.Planes;
            for (int i = 0; i < 4; i++)
            {
                Assert.True(Engine.RunUntil(() => tutorial.State == TutorialState.PLANEHINT_STATE, 20f));
                ClickAt(planes[i].transform.position);
                Assert.Equal(TutorialState.TARGETHINT_STATE, tutorial.State);
                // Plane 0 gives (big, small), plane 1 (small, big), and so on.
                var (own, other) = i % 2 == 0 ? (big, small) : (small, big);
                // The aircraft lights the zones of its own kind, and a zone of the other colour is refused.
                Assert.True(Lit(own));
                Assert.False(Lit(other));
                ClickAt(other.transform.position);
                // A refused tap leaves the tutorial waiting for the target.
                Assert.Equal(TutorialState.TARGETHINT_STATE, tutorial.State);
                ClickAt(own.transform.position);
                Assert.Equal(own.transform.Find("Point/Marker"), planes[i].transform.parent);
            }

            Assert.True(Engine.RunUntil(() => gameRoot.activeSelf, 20f));
            Assert.False(FlightEnterScript.TutorialMode);
            Assert.False(tutorialRoot.activeSelf);
            // Unity's == reports destroyed objects as null, so this checks that all four tutorial
            // planes were destroyed.
            Assert.All(planes, p => Assert.True(p == null));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
