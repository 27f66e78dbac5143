/*
 * Plays the old family scenes, the fly-away, landing and world-map cut-scenes, and the scratch-off
 * through the scene loader in a simulated engine. Each test registers a builder under its scene
 * name in Engine.SceneBuilders before calling Boot, because the loader runs that builder only when
 * it opens the scene. The test then drives play with pointer drags, clicks, key presses and timed
 * frame runs. It asserts on positions, animator states, the clip being spoken and the next scene
 * the loader reaches. Dispose reads Engine.Exceptions before the base teardown and fails the test
 * if any were recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AirportNew.DutyFreeGoToShop;
using AirportNew.InitializerOnInit;
using AirportNew.ParametersBetweenScenesManager;
using Assets.Game._Airport_New.Scripts._Telvivik;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;
using Object = UnityEngine.Object;
using Pointer = UnityEngine.Pointer;

namespace Game.Tests
{
    // The old family scenes on the DragGame base, the fly-away/landing/world-map cut-scenes and the scratch-off.
    // Each test boots the loader straight into the scene under test, whose objects its SceneBuilder makes.
    public class OldScenesTests : GameTest
    {

        // No message of the game's code may have thrown on the way.
        public override void Dispose() { var e = string.Join("\n", Engine.Exceptions); base.Dispose(); Assert.Equal("", e); }

        /// <summary>
        /// Opens a boot scene that holds the initialiser object and a loader that goes straight to
        /// the scene given in first. The loader's fade screen is reparented under the loader's own
        /// transform.
        /// </summary>
        static SceneLoader Boot(Scenes first)
        {
            PlayerSettings.Instance.Dispose(); // a fresh start writes the default settings again
            // The initialiser and the loader are made while this block is open, and the loader is
            // returned from inside it.
            using (Engine.BuildScene())
            {
                new GameObject("Init").AddComponent<InitializeComponents1>();
                var loader = StartLoader(first);
                loader.fadeScreen.transform.SetParent(loader.transform);
                return loader;
            }
        }

        /// <summary>
        /// Makes an empty named object at (x, y). z stays 0 because the two-argument Vector3
        /// constructor leaves it 0.
        /// </summary>
        static GameObject At(string name, float x, float y)
        {
            var go = new GameObject(name);
            go.transform.position = new Vector3(x, y);
            return go;
        }

        /// <summary>
        /// Puts a BoxCollider2D on the object before adding T, and returns the T. Drag and drop
        /// targets in these scenes need a collider for a pointer to land on.
        /// </summary>
        static T Box<T>(GameObject go) where T : Component
        {
            go.AddComponent<BoxCollider2D>();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Builds the family in a fixed order at y -3, with x = -6 + 3i: Pepa at -6, George at -3,
        /// mama at 0, papa at 3. Callers rely on this order, for example Family()[3] is papa and
        /// family[0] is Pepa.
        /// </summary>
        static PlayerController[] Family()
        {
            var names = new[] { ("Pepa", PlayerType.pEpa), ("George", PlayerType.george), ("Hippo_mama", PlayerType.mama), ("Hippo_papa", PlayerType.pApa) };
            return names.Select((n, i) =>
            {
                var go = At(n.Item1, -6 + 3 * i, -3);
                go.AddComponent<Animator>();
                var pc = go.AddComponent<PlayerController>();
                pc.playerType = n.Item2;
                return pc;
            }).ToArray();
        }

        // A voice line the SoundEffectsController loads with the common sounds.
        static void Voice(string name) => Resources.Assets["Sounds/CommonSounds/" + name] = AudioClip.Create(name, 44100, 1, 44100, false);

        /// <summary>
        /// Gives the clip name of the static SoundEffectsController.soundTrackNOW. It gives null
        /// when that reference is unset or destroyed, because Unity objects convert to false in
        /// that case.
        /// </summary>
        static string Speaking() => SoundEffectsController.soundTrackNOW ? SoundEffectsController.soundTrackNOW.AudioSrc.clip.name : null;

        [Fact]
        public void Scene1PapaWalksInWithTheLotteryTicketThenScene2()
        {
            // Assigned inside the builder, so it stays null until the loader actually opens
            // Scene1.
            PlayerController papa = null;
            Engine.SceneBuilders["Scene1"] = () =>
            {
                // Papa starts at (3, -3) and Target_Papa stands at (5, -3). After Scene2 is
                // reached, the assertion expects papa exactly at the target.
                papa = Family()[3];
                At("Target_Papa", 5, -3);
                new GameObject("Scene1").AddComponent<Scene1>();
            };
            var loader = Boot(Scenes.Scene1);

            Assert.True(Reached(loader, Scenes.Scene2, 40f));
            Assert.Equal(new Vector3(5, -3), papa.transform.position);
        }

        static DragGame_Child Thing(Transform spawn, Items item, PlayerType owner, float x)
        {
            var thing = Box<DragGame_Child>(At(item.ToString(), x, 2));
            thing.gameObject.AddComponent<Animator>();
            thing.transform.SetParent(spawn);
            thing.item = item;
            thing.type = owner;
            return thing;
        }

        [Fact]
        public void Scene3EachThingGoesIntoItsOwnersBagAWrongBagSendsItBack()
        {
            // Captured by the builder lambda and filled only when the loader opens Scene3.
            DragGame_Child glasses = null, bear = null;
            DragGame_Parent papaBag = null, mamaBag = null, pepaBag = null;
            Engine.SceneBuilders["Scene3"] = () =>
            {
                MainCamera();
                Family();
                new GameObject("Sounds").AddComponent<SoundEffectsController>();
                var spawn = new GameObject("Items").AddComponent<ItemSpawn>().transform;
                // Only papa and Pepa own a thing, so mama's bag, at x 4, is the one wrong target
                // the test can use.
                glasses = Thing(spawn, Items.Glasses, PlayerType.pApa, -4);
                bear = Thing(spawn, Items.Bear, PlayerType.pEpa, -2);
                DragGame_Parent Owner(PlayerType type, float x)
                {
                    var bag = Box<DragGame_Parent>(At("bag_" + type, x, 0));
                    bag.gameObject.AddComponent<Animator>();
                    bag.type = type;
                    return bag;
                }
                papaBag = Owner(PlayerType.pApa, 2);
                mamaBag = Owner(PlayerType.mama, 4);
                pepaBag = Owner(PlayerType.pEpa, 6);
                new GameObject("Scene3").AddComponent<Scene3>();
            };
            // The clip has to be in Resources before Boot, because the scene's
            // SoundEffectsController loads the common sounds when it starts.
            Voice("Put the sunglasses in dad's bag");
            var loader = Boot(Scenes.Scene3);
            Assert.True(Reached(loader, Scenes.Scene3, 40f));
            // After six seconds at least one of the two bags that owns a thing, papa's or Pepa's,
            // must be playing BagAnimation. Mama's bag is never among the candidates.
            Engine.Run(6f);
            Assert.Contains(new[] { papaBag, pepaBag }, b => b.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("BagAnimation"));

            // A drop on the wrong bag makes the scene speak the line naming the right bag. Once
            // busyBack clears, the glasses must be back within 0.06 of their start and still
            // active.
            Pointer.Drag(glasses.gameObject, mamaBag.gameObject);
            Assert.Equal("Put the sunglasses in dad's bag", Speaking());
            Assert.True(Engine.RunUntil(() => !glasses.busyBack, 5f));
            Assert.True(Vector2.Distance(glasses.transform.position, new Vector2(-4, 2)) < 0.06f);
            Assert.True(glasses.gameObject.activeSelf);

            // A correct drop hides the thing. After both things are in their bags, the loader
            // moves on to Scene4.
            Pointer.Drag(glasses.gameObject, papaBag.gameObject);
            Assert.False(glasses.gameObject.activeSelf);
            Pointer.Drag(bear.gameObject, pepaBag.gameObject);
            Assert.False(bear.gameObject.activeSelf);
            Assert.True(Reached(loader, Scenes.Scene4, 40f));
        }

        [Fact]
        public void Scene4TheCarRideEndsAtTheDutyFreeWithItsParametersStored()
        {
            Resources.Load<GameObject>("ProjectContext").AddComponent<ProjectInstaller>();
            Scene4 ride = null;
            Engine.SceneBuilders["Scene4"] = () =>
            {
                // A SceneContext lets the scene's components be injected from the project
                // container.
                new GameObject("SceneContext").AddComponent<SceneContext>();
                Family();
                ride = new GameObject("Scene4").AddComponent<Scene4>();
                ride.roadAnim = new GameObject("road").AddComponent<Animator>();
                ride.carSound = new GameObject("car").AddComponent<AudioSource>();
            };
            var loader = Boot(Scenes.Scene4);
            Assert.True(Reached(loader, Scenes.Scene4, 40f));

            // Six seconds in, the ride is still in Scene4: the scene waits for the road event
            // rather than a timer.
            Engine.Run(6f);
            Assert.Equal(Scenes.Scene4, loader.GetCurrentScene());
            ride.StopRoad(); // the road animation's event
            Assert.True(Reached(loader, Scenes.DutyFree, 40f));

            // Reads back what Scene4 stored in memory. It must be the duty-free parameters type,
            // carrying the phrase "hp-40".
            var stored = ProjectContext.Instance.Container.Resolve<IParametersBetweenScenesManager>().DeSerializeFromMemory();
            Assert.Equal("hp-40", Assert.IsType<ParametrsBetweenDutyFreeAndDutyFreeMiniGame>(stored).GetPhrase());
        }

        [Fact]
        public void Scene5EachMembersBagGivesUpTheNamedThingThenTheStowawayAndScene6_1()
        {
            Scene5 xray = null;
            DragGame_Parent table = null;
            Engine.SceneBuilders["Scene5"] = () =>
            {
                MainCamera();
                var family = Family();
                // Things the scene takes out of a bag appear around the spawn point at (0, 1).
                new GameObject("Items").AddComponent<ItemSpawn>().transform.position = new Vector3(0, 1);
                // Both waypoints sit at y -3 on the family's line. The four bag stops sit at y 0,
                // from x -3 to 2.
                foreach (var (p, x) in new[] { ("WayPoint1", -5f), ("WayPoint2", -4f), ("BagStop1", -3f), ("BagStop2", -2f), ("BagStop3", 0f), ("BagStop4", 2f) })
                    At(p, x, p.StartsWith("Way") ? -3 : 0);
                foreach (var pc in family)
                {
                    // One end point per member, named by player type, all at (8, -3). Each member
                    // also carries a Bag child.
                    At("EndPoint" + pc.playerType, 8, -3);
                    new GameObject("carried").AddComponent<Bag>().transform.SetParent(pc.transform);
                }
                (table = Box<DragGame_Parent>(At("table", 5, 1))).type = PlayerType.other;
                var officer = new GameObject("officer");
                officer.AddComponent<Officer>().anim = officer.AddComponent<Animator>();
                xray = new GameObject("Scene5").AddComponent<Scene5>();
                xray.xRayConveyor = new GameObject("conveyor").AddComponent<Animator>();
                xray.conveyorSound = new GameObject("conveyorSound");
                xray.arrow = new GameObject("arrow").AddComponent<SpriteRenderer>();
                xray.lamps = new[] { new GameObject("lamp0"), new GameObject("lamp1") };
                xray.marks = family.Select(pc => { var m = new GameObject("mark"); m.AddComponent<Animator>(); m.AddComponent<Mark>().playerType = pc.playerType; return m; }).ToArray();
                // n runs across all bags, so the eight prefabs get Items 0..7 in order. Papa's bag
                // holds 0 and 1, mama's 2 and 3, Pepa's 4 and 5, George's 6 and 7, each pair at x
                // -1 and 1.
                int n = 0;
                xray.bags = new[] { PlayerType.pApa, PlayerType.mama, PlayerType.pEpa, PlayerType.george }.Select(type =>
                {
                    var bag = At("bag_" + type, -6, 0).AddComponent<Bag>();
                    bag.type = type;
                    bag.tip = new GameObject("tip").AddComponent<SpriteRenderer>();
                    bag.itemPrefabs = new[] { -1f, 1f }.Select(x =>
                    {
                        var prefab = Resources.Load<GameObject>("Things/" + (Items)n);
                        prefab.transform.position = new Vector3(x, 0);
                        prefab.AddComponent<SpriteRenderer>();
                        prefab.AddComponent<BoxCollider2D>();
                        prefab.AddComponent<DragGame_Child>().item = (Items)n++;
                        return prefab;
                    }).ToArray();
                    // Each bag starts inactive; the scene activates bags itself.
                    bag.gameObject.SetActive(false);
                    return bag.gameObject;
                }).ToArray();
            };
            var loader = Boot(Scenes.Scene5);
            Assert.True(Reached(loader, Scenes.Scene5, 40f));

            // One round per bag. Each round waits for xray.game, finds exactly the two things of
            // that bag, and picks the one matching targetItem.
            for (int round = 0; round < 4; round++)
            {
                Assert.True(Engine.RunUntil(() => xray.game, 30f));
                var things = Object.FindObjectsOfType<DragGame_Child>();
                Assert.Equal(2, things.Length);
                var asked = things.Single(t => t.item == xray.targetItem);
                // In the first round, dropping the other thing on the table is refused: it flies
                // back and placed stays false.
                if (round == 0)
                {
                    var other = things.Single(t => t != asked);
                    Pointer.Drag(other.gameObject, table.gameObject);
                    Assert.True(Engine.RunUntil(() => !other.busyBack, 5f));
                    Assert.False(other.placed);
                }
                // Placing the asked thing ends the round. After one frame, xray.game is already
                // false.
                Pointer.Drag(asked.gameObject, table.gameObject);
                Assert.True(asked.placed);
                Engine.Frame();
                Assert.False(xray.game);
            }
            // The last thing went down while the officer was still on it: he finds the stowaway and stays at it.
            var officer = Object.FindObjectOfType<Officer>().anim;
            // Records each change of the officer's animator among the three named states, frame by
            // frame, until the officer object is destroyed. The 40-second limit caps the wait.
            var seen = new List<string>();
            Engine.RunUntil(() =>
            {
                // officer turns false once destroyed, because of Unity's null semantics on
                // destroyed objects, and the state is then not read.
                var now = officer ? new[] { "idle", "bug_out", "bug_detected" }.FirstOrDefault(officer.GetCurrentAnimatorStateInfo(0).IsName) : null;
                if (now != null && now != seen.LastOrDefault()) seen.Add(now);
                return !officer;
            }, 40f);
            // From the first bug_out onward, no other recorded state follows: the officer goes to
            // bug_out and stays there until he is removed.
            Assert.Equal(new[] { "bug_out" }, seen.SkipWhile(state => state != "bug_out"));
            Assert.True(Reached(loader, Scenes.Scene6_1, 40f));
        }

        // The baggage hall: the family (where the bags go), the pandas, the carousel's way and four conveyors on it, and
        // the family's bags (prefabs the scene puts on the belt). A panda on the way can take bags off the belt.
        static PlayerController[] BaggageHall(bool pandaOnTheWay)
        {
            // Builds only the objects; the caller's builder returns the family so that the test
            // can drag bags to its members.
            MainCamera();
            var family = Family();
            // Three pandas at (9, -3), each with an Animator and a PlayerController of type other.
            // GameObject.Find fetches the object just made by At.
            foreach (var panda in new[] { "panda_papa", "panda_mama", "panda_kid" })
            {
                At(panda, 9, -3).AddComponent<Animator>();
                GameObject.Find(panda).AddComponent<PlayerController>().playerType = PlayerType.other;
            }
            // Each family member becomes a drop target of its own player type.
            foreach (var pc in family) Box<DragGame_Parent>(pc.gameObject).type = pc.playerType;
            At("georgeTrigger", 9, 0).AddComponent<TriggerControl>().type = PlayerType.george;
            // The panda trigger sits at (0, 4), on the belt's line, and is wired to papa panda's
            // controller.
            if (pandaOnTheWay)
            {
                var trigger = Box<TriggerControl>(At("pandaTrigger", 0, 4));
                trigger.GetComponent<BoxCollider2D>().isTrigger = true;
                trigger.type = PlayerType.other;
                trigger.controller = GameObject.Find("panda_papa").GetComponent<PlayerController>();
            }
            var points = new[] { "BagWayPoint1", "BagWayPoint2", "BagWayPoint3", "BagWayPoint4", "BagWayPoint5", "BagWayPoint6", "BagWayPoint7", "BagWayPointLast" };
            // The eight way points run along y 4 from x -6 to 22, in steps of 4; the last one, i =
            // 7, sits at 22.
            for (int i = 0; i < points.Length; i++) At(points[i], -6 + 4 * i, 4);
            var carousel = new GameObject("Scene8").AddComponent<Scene8>();
            carousel.Jiraff = new GameObject("Jiraff").transform;
            carousel.startPosition = At("start", -8, 4).transform;
            carousel.conveyorSound = carousel.gameObject.AddComponent<AudioSource>();
            // Four conveyors, all starting at (-8, 4). Move speed is 8 when a panda is on the way
            // and 1 otherwise.
            carousel.conveyors = Enumerable.Range(0, 4).Select(i =>
            {
                var c = Box<DragGame_Parent>(At("conveyor" + i, -8, 4));
                c.type = PlayerType.other;
                c.gameObject.AddComponent<Conveyor>().moveSpeed = pandaOnTheWay ? 8 : 1;
                return c.gameObject;
            }).ToArray();
            // One bag prefab per member, loaded from "Bags/" plus the player type. It is tagged
            // Bag and has physics, a collider, a draggable part and a Bag of the owner's type,
            // plus two outline children.
            carousel.bags = family.Select(pc =>
            {
                var prefab = Resources.Load<GameObject>("Bags/" + pc.playerType);
                prefab.tag = "Bag";
                prefab.AddComponent<Rigidbody2D>();
                prefab.AddComponent<BoxCollider2D>();
                prefab.AddComponent<DragGame_Child>().type = pc.playerType;
                var bag = prefab.AddComponent<Bag>();
                bag.type = pc.playerType;
                (bag.outlineGreen = new GameObject("outlineGreen")).transform.SetParent(prefab.transform);
                (bag.outlineRed = new GameObject("outlineRed")).transform.SetParent(prefab.transform);
                return prefab;
            }).ToArray();
            return family;
        }

        [Fact]
        public void Scene8FourBagsTakenOffTheCarouselToTheirOwnersGiveProgress10AndTheMap()
        {
            PlayerController[] family = null;
            Engine.SceneBuilders["Scene8"] = () => family = BaggageHall(false);
            var loader = Boot(Scenes.Scene8);
            Assert.True(Reached(loader, Scenes.Scene8, 40f));
            // The bags exist only once the scene has put them on the belt. The test waits until
            // every one of them is moving.
            var onBelt = Object.FindObjectsOfType<Bag>();
            Assert.True(Engine.RunUntil(() => onBelt.All(b => b.moveIt), 20f));
            Bag Of(PlayerType t) => onBelt.Single(b => b.type == t);

            // Papa's bag dropped on Pepa, family[0], is refused. It ends up back under a conveyor
            // and keeps moving.
            var papas = Of(PlayerType.pApa);
            Pointer.Drag(papas.gameObject, family[0].gameObject);
            Assert.True(Engine.RunUntil(() => !papas.GetComponent<DragGame_Child>().busyBack, 5f));
            Assert.NotNull(papas.transform.parent.GetComponent<Conveyor>());
            Assert.True(papas.moveIt);

            // Each bag dropped on its own owner sets wait on it. After all four are delivered, the
            // map opens and progress is stored as 10 with 1 for after-complete.
            foreach (var pc in family)
            {
                Pointer.Drag(Of(pc.playerType).gameObject, pc.gameObject);
                Assert.True(Of(pc.playerType).wait);
            }
            Assert.True(Reached(loader, Scenes.Map, 40f));
            Assert.Equal(10, PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE));
            Assert.Equal(1, PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE));
        }

        [Fact]
        public void Scene8APandaTakesABagOffTheBeltAndThePlayerBringsItToItsOwner()
        {
            PlayerController[] family = null;
            Engine.SceneBuilders["Scene8"] = () => family = BaggageHall(true);
            var loader = Boot(Scenes.Scene8);
            Assert.True(Reached(loader, Scenes.Scene8, 40f));
            var bags = Object.FindObjectsOfType<Bag>();

            // The panda can take a bag only when it reaches the trigger, so the wait allows up to
            // 300 seconds.
            Assert.True(Engine.RunUntil(() => bags.Any(b => b.taken), 300f));
            var taken = bags.First(b => b.taken);
            // A taken bag shows its red outline, has left its conveyor (no parent) and comes to
            // rest at the trigger point (0, 4). Meanwhile papa panda plays take_bag.
            Assert.True(taken.outlineRed.activeSelf);
            Assert.Null(taken.transform.parent);
            Assert.True(Engine.RunUntil(() => !taken.MoveCheck(), 5f));
            Assert.True(Vector2.Distance(new Vector2(0, 4), taken.transform.position) < 0.01f);
            Assert.True(GameObject.Find("panda_papa").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("take_bag"));

            var owner = family.Single(pc => pc.playerType == taken.type);
            // Bringing the taken bag to its owner clears taken and leaves the draggable part in
            // dropCorrect.
            Pointer.Drag(taken.gameObject, owner.gameObject);
            Assert.False(taken.taken);
            Assert.Equal(DragGame_Child_State.dropCorrect, taken.GetComponent<DragGame_Child>().currentState);
        }

        [Fact]
        public void Scene9ShowsThePhotoOfTheCountryChosenOnTheMapThenTheMainMenu()
        {
            Scene9 photo = null;
            // The country is set before Boot because the scene reads it when it starts.
            ChosenCountryAndGameModeContainer1.SetCountry("Mexico");
            Engine.SceneBuilders["Scene9"] = () =>
            {
                Family();
                // Index 0 is Hawaii and index 1 is Mexico. Both start hidden, so only the scene
                // can show the Mexico one.
                var cities = new[] { new GameObject("Hawaii"), new GameObject("Mexico") };
                foreach (var c in cities) c.SetActive(false);
                photo = new GameObject("Scene9").AddComponent<Scene9>();
                photo.cities = cities;
                photo.cityText = new GameObject("cityText").AddComponent<Text>();
                photo.effects = new GameObject("effects");
                photo.hawaii = new GameObject("hawaii_photo");
                photo.mexico = new GameObject("mexico_photo");
                photo.mexico.SetActive(false);
            };
            var loader = Boot(Scenes.Scene9);
            Assert.True(Reached(loader, Scenes.Scene9, 40f));

            Assert.Equal("Mexico", photo.cityText.text);
            Assert.False(photo.cities[0].activeSelf);
            Assert.True(photo.cities[1].activeSelf);
            Engine.Run(3f);
            Assert.True(photo.mexico.activeSelf);
            Assert.True(Reached(loader, Scenes.MainMenu, 40f));
        }

        // The cut-scenes' objects: the sound manager, the animated plane (tagged "flyAnimation") and the controller.
        static MonoBehaviour CutScene(string controller, float animationSeconds)
        {
            // The plane's "fly" state is given the length passed in, which controls when the
            // cut-scene's animation ends.
            MainCamera();
            new GameObject("SoundManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundManager>();
            var plane = new GameObject("plane") { tag = "flyAnimation" }.AddComponent<Animator>();
            plane.SetStateLength("fly", animationSeconds);
            plane.Play("fly");
            // The controller type is resolved by name from the Game assembly, and the added
            // component is returned as a MonoBehaviour.
            return (MonoBehaviour)new GameObject("Controller").AddComponent(Type.GetType(controller + ", Game"));
        }

        [Fact]
        public void TheFlyAwayPlaysThePlaneSoundAndTheEndOfTheFlightLoadsTheMenu()
        {
            // A three-second flight ends inside the five seconds that Reached allows for the menu.
            Engine.SceneBuilders["FlyAway"] = () => CutScene("AircraftController1", 3f);
            var loader = Boot(Scenes.FlyAway);
            Assert.True(Reached(loader, Scenes.FlyAway, 40f));

            Assert.Equal("plane_sound", SoundManager.Instanse.SoundPlayer.clip.name);
            Assert.True(Reached(loader, Scenes.Menu, 5f));
        }

        [Fact]
        public void TheLandingIsSkippedByTheFourthTap()
        {
            // The landing animation lasts 60 seconds, so reaching the menu within 5 seconds can
            // only come from the taps.
            Engine.SceneBuilders["PlaneLanding"] = () => CutScene("LandingController1", 60f);
            var loader = Boot(Scenes.PlaneLanding);
            Assert.True(Reached(loader, Scenes.PlaneLanding, 40f));
            Assert.True(SoundManager.Instanse.SoundPlayer.loop);

            // Three taps and two more seconds still leave the landing on screen. The fourth tap
            // leaves for the menu, and the sound source is no longer looping.
            for (int i = 0; i < 3; i++) ClickAt(Vector3.zero);
            Engine.Run(2f);
            Assert.Equal(Scenes.PlaneLanding, loader.GetCurrentScene());
            ClickAt(Vector3.zero);
            Assert.True(Reached(loader, Scenes.Menu, 5f));
            Assert.False(SoundSourceCreator.SoundSource.loop);
        }

        [Fact]
        public void TheWorldMapFlightIsSkippedByTheFourthTap()
        {
            // SriLanka sits at x 400, far off the screen, and the flight's destination is taken
            // from the chosen country.
            ChosenCountryAndGameModeContainer1.SetCountry("SriLanka");
            Transform plane = null;
            Engine.SceneBuilders["DestanationFlyMap"] = () =>
            {
                MainCamera();
                var map = new GameObject("WorldMap");
                var container = map.AddComponent(Type.GetType("ObjectsContainer1, Game"));
                // The types are looked up by name, so their fields are filled through Set by field
                // name.
                Set(container, "From", At("Moscow", -4, 0).transform);
                Set(container, "ToList", new[] { At("Thailand", 4, -2).transform, At("SriLanka", 400, 2).transform }.ToList());
                Set(container, "AirPlane", plane = new GameObject("AirPlane").transform);
                Set(container, "Lines", new GameObject("Lines").transform);
                Set(map.AddComponent(Type.GetType("WorldMapController1, Game")), "Container", container);
            };
            var loader = Boot(Scenes.DestanationFlyMap);
            Assert.True(Reached(loader, Scenes.DestanationFlyMap, 40f));
            // The plane has moved right of Moscow at x -4, so the flight has started before the
            // taps.
            Assert.True(plane.position.x > -4);

            for (int i = 0; i < 4; i++) ClickAt(Vector3.zero);
            Assert.True(Reached(loader, Scenes.Menu, 5f));
        }

        // Papa's lottery ticket that Peppa asks to check at the end of Scene1: Scene2 has no controller of its own,
        // and the scratch-off is the one game that fits it.
        [Fact]
        public void RubbingTheDustOffRevealsThePictureAndEscapeGoesToTheMainMenu()
        {
            MaskCamera mask = null;
            Engine.SceneBuilders["Scene2"] = () =>
            {
                MainCamera();
                var dust = new GameObject("dust").AddComponent<SpriteRenderer>();
                // At Unity's default 100 pixels per unit, the 1000 by 400 texture gives a dust
                // sprite 10 by 4 units, centred on the origin.
                dust.sprite = Sprite.Create(new Texture2D(1000, 400), new Rect(0, 0, 1000, 400), new Vector2(0.5f, 0.5f));
                var maskCamera = new GameObject("MaskCamera");
                // The mask camera renders into a 150 by 60 texture.
                maskCamera.AddComponent<Camera>().targetTexture = new RenderTexture(150, 60, 0);
                mask = maskCamera.AddComponent<MaskCamera>();
                mask.dust = dust.gameObject;
                mask.eraser_material = new Material { mainTexture = new Texture2D(100, 100) };
                new GameObject("Cleaning").AddComponent<Cleaning>();
            };
            var loader = Boot(Scenes.Scene2);
            Assert.True(Reached(loader, Scenes.Scene2, 40f));

            // Holds the pointer down at each point of a row, one frame per point, then releases
            // it. From -4.9 in steps of 0.5, a row to 4.9 takes twenty presses and a row to 0
            // takes ten.
            void Rub(float y, float toX)
            {
                for (float x = -4.9f; x <= toX; x += 0.5f)
                {
                    Engine.SetPointer(Camera.main.WorldToScreenPoint(new Vector3(x, y)), true);
                    Engine.Frame();
                }
                Engine.SetPointer(Vector3.zero, false);
                Engine.Frame();
            }
            // Rubbing two full rows and half of the third is not enough: after two seconds the
            // image is still hidden.
            Rub(-1.3f, 4.9f);
            Rub(0f, 4.9f);
            Rub(1.3f, 0f);
            Engine.Run(2f);
            Assert.False(mask.IsImageShown);
            // Finishing the third row sets isCleared. The image shows after a further 1.5 seconds.
            Rub(1.3f, 4.9f);
            Assert.True(mask.isCleared);
            Engine.Run(1.5f);
            Assert.True(mask.IsImageShown);

            // Pressing Escape leaves the scratch-off for the main menu.
            Engine.SetKey(KeyCode.Escape, true);
            Assert.True(Reached(loader, Scenes.MainMenu, 5f));
        }
    }
}
