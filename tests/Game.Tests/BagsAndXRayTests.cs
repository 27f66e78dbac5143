/*
 * Plays four airport bag games end to end with simulated pointer input. Each test registers a
 * builder that makes the scene's objects and wires their fields by hand, boots the scene through
 * the scene loader, and then steers the game with drags and clicks. Between moves it runs the
 * engine clock until voice clips, animator parameters or a change of scene show progress. Where it
 * can, a test first makes one wrong move and checks that the game refuses it before making the
 * right moves. Three tests fix the random seed so the drawn colours and things repeat, and each
 * test ends by checking the scene reached and an empty Engine.Exceptions.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Game._Airport_New.Scripts.Telvivik;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Pointer = UnityEngine.Pointer;

namespace Game.Tests
{
    // The luggage pick (Game1Remade), the X-ray customs (XRay) and the old bag games (G1ChooseBag, G2InBag).
    public class BagsAndXRayTests : GameTest
    {
        /// <summary>
        /// Set by Boot and used by the later Reached and GetCurrentScene checks.
        /// </summary>
        SceneLoader loader;

        /// <summary>
        /// xUnit makes a new instance for each test, so the shared EventsManager instance is
        /// disposed before every test.
        /// </summary>
        public BagsAndXRayTests()
        {
            EventsManager.Instance.Dispose();
        }


        /// <summary>
        /// The parent is set before the position, so position is always a world position whatever
        /// the parent; a null parent leaves the object at the root.
        /// </summary>
        static T Make<T>(string name, Vector3 position = default, Transform parent = null) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            go.transform.position = position;
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Registers the builder under the enum member's name, starts the loader on that scene, and
        /// fails at once unless the scene is reached, so the rest of a test always runs in a live
        /// scene.
        /// </summary>
        void Boot(Scenes scene, Action build)
        {
            Engine.SceneBuilders[scene.ToString()] = build;
            loader = StartLoader(scene);
            Assert.True(Reached(loader, scene));
        }

        /// <summary>
        /// Gives an empty string when the shared voice source has no clip, so the Contains and
        /// EndsWith checks never meet null.
        /// </summary>
        static string Voice() => VoiceObjectCreator.VoiseSource.clip?.name ?? "";

        // A bag picture of every colour, by the colour's name.
        static HackContainerLikeDictionary[] AllColours() =>
            Enum.GetNames(typeof(AirportEnums.ColorEnums)).Select(c => new HackContainerLikeDictionary { collor = c, sprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero) }).ToArray();

        // ---------- luggage pick ----------

        // The voice and sound players outlive the scenes: the earlier scenes made them.
        static void SoundPlayers()
        {
            VoiceObjectCreator.CreateVoiceSource();
            SoundSourceCreator.CreateSoundSource();
        }

        /// <summary>
        /// Builds the luggage-pick scene: a sprite container with every colour for each of five bag
        /// sizes, Peppa with her joy state and eyes, a belt with four slots and a tap button at (6,
        /// 1), five shelf bags, and the controllers wired through Set. The bags sit at x = i * 2 -
        /// 4, that is -4, -2, 0, 2 and 4, all at y -3.
        /// </summary>
        static void BuildGame1Remade()
        {
            MainCamera();
            SoundPlayers();
            Make<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
            var sprites = Make<ContainerOfSprites>("Sprites");
            foreach (var size in new[] { "largeBags", "avarageBags", "normalBags", "smallBags", "smallestBags" })
                Set(sprites, size, AllColours());

            var main = Make<LuggageCompartmentMain>("Main");
            main.gameObject.AddComponent<TimeScaleHelper.TimeScaleHadnler1>();
            main.Peppa = new GameObject("PeppaEyesTarget").transform;
            // Each eyes adjuster gets one target and is written by reflection into the
            // LuggageCompartmentMain public field of the same name, so these strings must match
            // those field names exactly.
            foreach (var who in new[] { "Jiraffadjuster", "PeppaAdjuster", "George" })
            {
                var eyes = Make<EyesAdjuster>(who);
                eyes.TargetList.Add(new GameObject(who + "Target").transform);
                typeof(LuggageCompartmentMain).GetField(who).SetValue(main, eyes);
            }
            var peppa = Make<Animator>("Peppa");
            // The joy behaviour is attached under the state name TextsController.joy, the same
            // name the test later passes to Play.
            peppa.AddBehaviour<PeppaJoyBehaviour>(TextsController.joy);
            peppa.gameObject.AddComponent<Peppa1>();

            var tape = new GameObject("Tape");
            var track = Make<DropBagSlot>("ContainerOnTrack", new Vector3(0, 1));
            // With false, each slot keeps local position zero, so all four sit on the belt's own
            // point.
            for (int i = 0; i < 4; i++) new GameObject("Slot" + i).transform.SetParent(track.transform, false);
            var button = Make<BoxCollider2D>("TapButton", new Vector3(6, 1));
            var tapButton = button.gameObject.AddComponent<TapButton>();
            Set(tapButton, "tape", tape);
            Set(tapButton, "bagContainer", track.gameObject);

            var shelf = new GameObject("BagsContainer").transform;
            var bags = new GameObject[5];
            for (int i = 0; i < bags.Length; i++)
            {
                var bag = Make<BagItem>("Bag" + i, new Vector3(i * 2 - 4, -3), shelf);
                Set(bag, "currentImg", bag.gameObject.AddComponent<SpriteRenderer>());
                bag.gameObject.AddComponent<BoxCollider2D>();
                bags[i] = bag.gameObject;
            }

            // The belt, the task panel and the drag controller all point to this one installer;
            // the test reads its NumberOfBagsToCollect in each round.
            var game = Make<BagColorAndSizeInstaller>("Game");
            Set(game, "bags", bags.Select(b => b.GetComponent<BagItem>()).ToList());
            Set(game, "container1", sprites.gameObject);
            Set(track, "bagCounAndColorInstaller", game);
            Set(track, "buttonToScale", button.gameObject);
            game.gameObject.AddComponent<AudioSource>();
            game.gameObject.AddComponent<ControllerOfSounds>();
            var controller = game.gameObject.AddComponent<DragBagsController>();
            Set(controller, "bags", bags);
            Set(controller, "ContainerOnTrack", track.gameObject);
            Set(controller, "questionPanel", Make<QuestionElement>("Question").gameObject);
            Set(controller, "goToMenuPanel", new GameObject("GoToMenu"));

            var task = Make<ShowBagToCollectHandler>("TaskPanel");
            Set(task, "images", Enumerable.Range(0, 6).Select(i => Make<SpriteRenderer>("TaskImage" + i)).ToArray());
            Set(task, "text", Make<Text>("TaskText"));
            Set(task, "spritesContainer", sprites);
            Set(task, "bagCounAndColorInstaller", game);
        }

        [Fact]
        public void LuggagePickRefusesAWrongBagThenAfterThreeRoundsRaisesProgressAndLoadsTheMap()
        {
            // Seed 3 fixes the random draws of the three rounds, and game mode false is the
            // dragging version; the little ones' test passes true.
            UnityEngine.Random.InitState(3);
            ChosenCountryAndGameModeContainer1.SetGameMode(false);
            GameOneServiceContainer.Nullable();
            Boot(Scenes.Game1Remade, BuildGame1Remade);
            Assert.Empty(Engine.Exceptions);
            var game = GameObject.Find("Game").GetComponent<BagColorAndSizeInstaller>();
            var track = GameObject.Find("ContainerOnTrack");
            var button = GameObject.Find("TapButton");
            var peppa = GameObject.Find("Peppa").GetComponent<Animator>();
            var task = GameObject.Find("TaskPanel");
            // With mistakeMade set, the wrong-bag check runs in only one round: the first whose
            // asked colour allows a wrong bag. accepted sums the bags sent over all rounds.
            bool mistakeMade = false;
            int accepted = 0;

            for (int round = 1; round <= 3; round++)
            {
                // The task panel shows the bags to collect and hides itself; the game has them announced.
                Assert.True(task.activeSelf);
                // 5.5 s covers the task panel's showing. The announcement that bags are on the
                // belt may take up to 30 s, and 3 s more pass before any drag.
                Engine.Run(5.5f);
                Assert.False(task.activeSelf);
                Assert.True(Engine.RunUntil(() => Voice().Contains("bags on the conveyor belt"), 30f));
                Engine.Run(3f);

                var colour = GameOneServiceContainer.CurrentCollorInGame;
                var bags = Enumerable.Range(0, 5).Select(i => GameObject.Find("Bag" + i).GetComponent<BagItem>()).ToList();
                // A bag can be wrong only when a real colour is asked. With Different, every
                // colour counts as right, so wrong is null and no mistake is tried that round.
                var wrong = bags.FirstOrDefault(b => colour != AirportEnums.ColorEnums.Different && b.currentCollor != colour);
                if (!mistakeMade && wrong != null)
                {
                    // NumberOfBagsToCollect - 1 right bags plus the wrong one fill the belt to
                    // exactly the asked number, so only the colour is off. For example, with 3
                    // asked, two right bags and the wrong one go on.
                    var others = bags.Where(b => b != wrong && (colour == AirportEnums.ColorEnums.Different || b.currentCollor == colour))
                        .Take(game.NumberOfBagsToCollect - 1).ToList();
                    foreach (var bag in others.Append(wrong)) Pointer.Drag(bag.gameObject, track);
                    Engine.Run(1f);
                    // The refusal must be heard within 2 s, and the wrong bag stays among the
                    // belt's children until it is dragged off.
                    Pointer.Click(button);
                    Assert.True(Engine.RunUntil(() => Voice().Contains("Not right"), 2f));
                    Engine.Run(3f);
                    Assert.Equal(round, ControllerOfSounds.counter);
                    Assert.Contains(wrong.transform, track.GetComponentsInChildren<Transform>());
                    // The wrong bag is dragged back to the shelf.
                    Pointer.Drag(wrong.gameObject, wrong.transform.position + new Vector3(0, 3));
                    Engine.Run(1f);
                    Assert.Equal("BagsContainer", wrong.transform.parent.name);
                    mistakeMade = true;
                }
                // Fills the belt with right-coloured bags still on the shelf and stops once it
                // holds NumberOfBagsToCollect DragableBag components. After a mistake, this adds
                // just the one bag that replaces the removed wrong one.
                foreach (var bag in bags.Where(b => b.transform.parent.name == "BagsContainer"
                             && (colour == AirportEnums.ColorEnums.Different || b.currentCollor == colour)))
                {
                    if (track.GetComponentsInChildren<DragableBag>().Length == game.NumberOfBagsToCollect) break;
                    Pointer.Drag(bag.gameObject, track);
                    Engine.Run(1f);
                }
                // Counted before the tap, when the belt holds exactly that many right bags.
                accepted += game.NumberOfBagsToCollect;
                Pointer.Click(button);
                // The belt leaves, Peppa rejoices; the animator's controller plays her joy and goes back to idle.
                Assert.True(Engine.RunUntil(() => peppa.GetBool("Joy"), 5f));
                // Clearing Joy and ToIdle after each wait keeps the same waits meaningful in the
                // next round.
                peppa.ResetTrigger("Joy");
                peppa.Play(TextsController.joy);
                Assert.True(Engine.RunUntil(() => peppa.GetBool(TextsController.ToIdle), 5f));
                peppa.SetBool(TextsController.ToIdle, false);
                peppa.Play("Idle");
                // After the third round the panel is not awaited, since the game goes to the map
                // instead.
                if (round < 3) Assert.True(Engine.RunUntil(() => task.activeSelf, 2f));
            }

            Assert.True(mistakeMade);
            // The refused bag is not kept among the chosen ones that the later bag games read.
            Assert.Equal(accepted, GameOneServiceContainer.ChosenBags.Count);
            // Three accepted rounds lead to the map and set scenes_games_complete to 2.
            Assert.True(Reached(loader, Scenes.Map));
            Assert.Equal(2, PlayerPrefs.GetInt("scenes_games_complete"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void LuggagePickForTheLittleOnesShakesTheAskedBagsRefusesAWrongTapAndSendsTheTappedBagsAway()
        {
            // Seed 1 with mode true gives the tapping version; the assert below requires a real
            // colour, so a wrong bag exists to tap.
            UnityEngine.Random.InitState(1);
            ChosenCountryAndGameModeContainer1.SetGameMode(true);
            Boot(Scenes.Game1Remade, BuildGame1Remade);
            var task = GameObject.Find("TaskPanel");
            Engine.Run(5.5f);
            Assert.False(task.activeSelf);
            var colour = GameOneServiceContainer.CurrentCollorInGame;
            var bags = Enumerable.Range(0, 5).Select(i => GameObject.Find("Bag" + i)).ToList();
            // Asked bags carry TapableBag, and the wrong one tapped here is the first bag carrying
            // TapableWrongBag.
            var right = bags.Where(b => b.GetComponent<TapableBag>() != null).ToList();
            var wrong = bags.FirstOrDefault(b => b.GetComponent<TapableWrongBag>() != null);
            Assert.NotEqual(AirportEnums.ColorEnums.Different, colour);
            Assert.All(right, b => Assert.Equal(colour, b.GetComponent<BagItem>().currentCollor));

            // Left alone for six seconds, the asked bags shake as a hint.
            Assert.True(Engine.RunUntil(() => right[0].GetComponent<TapableBag>().IsShaking, 8f));
            Assert.True(Engine.RunUntil(() => Voice().Contains("bags on the conveyor belt"), 30f));
            Engine.Run(3f);
            // The wrong tap is answered at once with the retry voice, and the bag stays on the
            // shelf.
            Pointer.Click(wrong);
            Assert.Contains("Try once more", Voice());
            Assert.Equal("BagsContainer", wrong.transform.parent.name);

            var game = GameObject.Find("Game").GetComponent<BagColorAndSizeInstaller>();
            // Each tap on an asked bag moves it into the drop slot, so after NumberOfBagsToCollect
            // taps the slot's child counter equals that number.
            foreach (var bag in right.Take(game.NumberOfBagsToCollect)) Pointer.Click(bag);
            Assert.Equal(game.NumberOfBagsToCollect, DropBagSlot.Instance.CurrentChildrenCounter);
            // After a second, the tap button sends the belt off and Peppa's Joy must show within 5
            // s.
            Engine.Run(1f);
            Pointer.Click(GameObject.Find("TapButton"));
            Assert.True(Engine.RunUntil(() => GameObject.Find("Peppa").GetComponent<Animator>().GetBool("Joy"), 5f));
            Assert.Empty(Engine.Exceptions);
        }

        // ---------- X-ray customs ----------

        static Sprite Named(string name)
        {
            // Each sprite is 10 x 10 with no texture, and only its name tells it apart. The
            // items-in-bag test relies on this when it parses InMachine numbers back out of the
            // names.
            var sprite = Sprite.Create(null, new Rect(0, 0, 10, 10), Vector2.zero);
            sprite.name = name;
            return sprite;
        }

        /// <summary>
        /// Twelve common things; their shadows carry the same names with Shadow appended.
        /// </summary>
        static readonly string[] Things = { "ball", "bear", "binoculars", "camera", "dress", "hat", "laptop", "necklace", "newspaper", "notebook", "panama", "phone" };

        // An Image of the canvas; with a slot parent when the slot sits above it.
        static Image UiImage(string name, Transform parent, bool withSlotParent)
        {
            if (withSlotParent) parent = Make<Image>(name + "Slot", default, parent).transform;
            var image = Make<Image>(name, default, parent);
            // The X-ray test reads this CanvasGroup's blocksRaycasts to see whether a thing can be
            // picked up yet.
            image.gameObject.AddComponent<CanvasGroup>();
            return image;
        }

        /// <summary>
        /// A table bag: an Animator root at (-20, 0) with a SpriteRenderer child and a BagOnTable
        /// script.
        /// </summary>
        static GameObject BagPrefab(string name)
        {
            var bag = Make<Animator>(name, new Vector3(-20, 0)).gameObject;
            Make<SpriteRenderer>(name + "Sprite", default, bag.transform);
            bag.AddComponent<XRay.BagOnTable>();
            return bag;
        }

        /// <summary>
        /// Builds the X-ray customs scene. It makes Peppa and a dog tagged DogOfficer that starts
        /// in Idle, a canvas with ten shadows, ten things in the bag and four forbidden slots, a
        /// table with Saber and Pistol prefabs, and the bags controller with its sprite lists. The
        /// XRay object carries the level, canvas, machine, dialog, track and pause controllers.
        /// </summary>
        static void BuildXRay()
        {
            MainCamera();
            SoundPlayers();
            Make<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
            Make<TimeScaleHelper.TimeScaleHadnler1>("TimeScale");
            var peppa = Make<Animator>("Peppa").gameObject.AddComponent<Peppa1>();
            var dog = Make<Animator>("Dog");
            dog.gameObject.tag = "DogOfficer";
            dog.AddBehaviour<DogIdleBehaviour1>("Idle");
            dog.Play("Idle");
            var dogCharacter = dog.gameObject.AddComponent<Dog1>();
            Make<CharacterHolder1>("Characters").characters = new System.Collections.Generic.List<Character1> { peppa, dogCharacter };

            var canvas = new GameObject("Canvas").transform;
            var gameWithItems = new GameObject("GameWithItems");
            gameWithItems.transform.SetParent(canvas);
            var items = Make<XRay.ItemSprites1>("ItemSprites");
            items.commonGameItemSprites = Things.Select(Named).ToArray();
            items.shadowGameItemSprites = Things.Select(t => Named(t + "Shadow")).ToArray();
            items.forbiddenItemsSprites = new[] { "lizard", "parrot", "saberOfPirat", "pistole", "bottleThree" }.Select(Named).ToArray();
            items.forbiddenShadowsItemsSprites = new[] { "lizardShadow", "parrotShadow" }.Select(Named).ToArray();
            var miniGame = Make<XRay.MiniGameController1>("MiniGame");
            Set(miniGame, "itemSprites", items);
            // The first nine shadows (i < 9) have a slot parent and the tenth sits directly in the
            // panel; the ten things in the bag have none, and all four forbidden images do.
            Set(miniGame, "commonPanelImages", Enumerable.Range(0, 10).Select(i => UiImage("Shadow" + i, gameWithItems.transform, i < 9)).ToArray());
            Set(miniGame, "imagesInsideBag", Enumerable.Range(0, 10).Select(i => UiImage("InBag" + i, gameWithItems.transform, false)).ToArray());
            Set(miniGame, "imagesOfForbiddendItems", Enumerable.Range(0, 4).Select(i => UiImage("Forbidden" + i, gameWithItems.transform, true)).ToArray());
            miniGame.panelSorting = new GameObject("PanelSorting").transform;
            miniGame.ItemsCustomScale = Vector3.one;

            var table = Make<XRay.CommonItemsInBagsOnTableController1>("Table");
            Set(table, "listOfCommonItemsInBagOnTablePrefabs", new[] { "Saber", "Pistol" }.Select(n =>
            {
                var item = Make<SpriteRenderer>(n, new Vector3(-20, 0));
                item.gameObject.AddComponent<XRay.ItemInBagOnTable>();
                return item.gameObject;
            }).ToList());
            Set(table, "bottleOnTable", new GameObject("Bottle"));

            var bags = Make<XRay.BagsController1>("Bags");
            var bagSprites = new BagSprites();
            Set(bagSprites, "commonBagSprites", Enumerable.Range(0, 20).Select(i => Named("Bag" + i)).ToArray());
            Set(bags, "bagSprites", bagSprites);
            Set(bags, "pointsOfRespawnContainer", new XRay.PointsOfRespawnContainer { pointOfBagsOnTableRespown = new GameObject("TablePoint") });
            var track = new GameObject("Track");
            var bagOnTrack = Make<SpriteRenderer>("BagOnTrack", default, track.transform);
            Set(bags, "bagItem", bagOnTrack.gameObject);
            Set(bags, "currentImgOfBag", bagOnTrack);
            var inside = Make<SpriteRenderer>("BagInsideScreen");
            Make<SpriteRenderer>("Item0", default, inside.transform);
            Make<SpriteRenderer>("Item1", default, inside.transform);
            Set(bags, "bagInsideScreen", inside.gameObject);
            // 26 machine sprites, 5 bag shapes and 4 table bags, matching the four bags that the
            // test name says are scanned.
            Set(bags, "containerOfLists", new XRay.ContainerOfLists1
            {
                SpritesInMachine = Enumerable.Range(0, 26).Select(i => Named("InMachine" + i)).ToList(),
                BagSprites = Enumerable.Range(0, 5).Select(i => Named("BagShape" + i)).ToList(),
                prefabsOfBagsOnTable = Enumerable.Range(0, 4).Select(i => BagPrefab("BagOnTable" + i)).ToList(),
            });

            var xray = new GameObject("XRay");
            var level = xray.AddComponent<XRay.XRayLevelGameController1>();
            level.Peppa = Make<EyesAdjuster>("PeppaEyes");
            level.Dog = dog.transform;
            var canvasController = xray.AddComponent<XRay.XRayCanvasController1>();
            Set(canvasController, "gameWithItems", gameWithItems);
            foreach (var panel in new[] { "forbiddenItems", "rightCommonSlots", "upperCommonSlots", "lowerCommonSlots" })
                Set(canvasController, panel, Make<Image>(panel, default, canvas).rectTransform);
            var machine = xray.AddComponent<XRay.XRayMachineController>();
            machine.Shadow1 = Make<SpriteRenderer>("Shadow");
            machine.XRayScreen1 = Make<SpriteRenderer>("Screen");
            Set(machine, "screenSpriteRenderer", machine.XRayScreen1);
            machine.Curve = new AnimationCurve();
            machine.Lamp1 = new GameObject("Lamp");
            // The lamp's correct animator starts active and its incorrect one inactive.
            Make<Animator>("correct", default, machine.Lamp1.transform);
            Make<Animator>("incorrect", default, machine.Lamp1.transform).gameObject.SetActive(false);
            xray.AddComponent<XRay.DialogController1>();
            var trackController = xray.AddComponent<XRay.TrackController1>();
            Set(trackController, "track", track.transform);
            trackController.TapeAudioSource = xray.AddComponent<AudioSource>();
            xray.AddComponent<XRayPause>();
        }

        /// <summary>
        /// Null when the object has no AMiniGameItem1; slots are matched against this name through
        /// nameOfItemShadow.
        /// </summary>
        static string Name(Component c) => c.GetComponent<XRay.AMiniGameItem1>()?.GetName();

        [Fact]
        public void XRayCustomsScansFourBagsUnpacksTheTwoForbiddenOnesAndLoadsTheMap()
        {
            // This draw gives the pirate's sabre and pistol as the two forbidden things.
            UnityEngine.Random.InitState(4);
            ChosenCountryAndGameModeContainer1.SetGameMode(false);
            Boot(Scenes.XRay, BuildXRay);
            Assert.Empty(Engine.Exceptions);
            var dog = GameObject.Find("Dog").GetComponent<Animator>();
            var gameWithItems = GameObject.Find("Canvas").transform.Find("GameWithItems").gameObject;
            // The customs start when the dog's IsTalking is set within 20 s and co-1 is the last
            // part of the clip name; Split('/') drops any folder part.
            Assert.True(Engine.RunUntil(() => dog.GetBool("IsTalking"), 20f));
            Assert.Equal("co-1", Voice().Split('/').Last());
            // The dog's animator controller leaves its idle state to talk: the belt takes the first bag to the scanner.
            dog.Play("Talk");

            int unpacked = 0;
            bool mistakeMade = false;
            // Each pass waits up to 60 s for the items panel to open or the scene to change, then
            // plays one unpacking; a change of scene ends the loop through the break.
            while (loader.GetCurrentScene() == Scenes.XRay && Engine.RunUntil(() => gameWithItems.activeInHierarchy || loader.GetCurrentScene() != Scenes.XRay, 60f))
            {
                if (!gameWithItems.activeInHierarchy) break;
                // Half a second lets the panel's images settle before they are looked up by name.
                Engine.Run(0.5f);
                var inBag = Enumerable.Range(0, 10).Select(i => GameObject.Find("InBag" + i)).ToList();
                var slots = UnityEngine.Object.FindObjectsOfType<XRay.SlotMiniGameXRay1>();
                // The tenth thing in the bag is the forbidden one, held back from the pointer.
                var forbidden = inBag[9];
                // Only on the first unpacking: the first thing goes to a slot whose shadow name is
                // not its own, and after a second it must be a child of no slot.
                if (!mistakeMade)
                {
                    // A thing dropped on the wrong shadow goes back.
                    Pointer.Drag(inBag[0], slots.First(s => s.nameOfItemShadow != Name(inBag[0].transform)).gameObject);
                    Engine.Run(1f);
                    Assert.DoesNotContain(slots, s => inBag[0].transform.IsChildOf(s.transform));
                    mistakeMade = true;
                }
                // The forbidden thing lets no pointer reach it until the nine others are in their shadows.
                Assert.False(forbidden.GetComponent<CanvasGroup>().blocksRaycasts);
                // The loop covers all ten things with the forbidden one last, so its
                // blocksRaycasts check proves it opens once the other nine are placed; each drop
                // goes to the slot with the matching shadow name and gets 0.2 s.
                foreach (var item in inBag)
                {
                    Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);
                    Pointer.Drag(item, slots.First(s => s.nameOfItemShadow == Name(item.transform)).gameObject);
                    Engine.Run(0.2f);
                }
                // The panel closes within 3 s of the last drop.
                Assert.True(Engine.RunUntil(() => !gameWithItems.activeInHierarchy, 3f));
                // The officer asks about the sabre (co-4) or the pistol (co-6).
                Assert.True(Engine.RunUntil(() => Voice().EndsWith("co-4") || Voice().EndsWith("co-6"), 2f));
                unpacked++;
            }
            // Exactly two unpackings, one per forbidden thing drawn. Then come the map within 60
            // s, scenes_games_complete at 3 and hp-38 as the last voice.
            Assert.Equal(2, unpacked);
            Assert.True(Reached(loader, Scenes.Map, 60f));
            Assert.Equal(3, PlayerPrefs.GetInt("scenes_games_complete"));
            Assert.EndsWith("hp-38", Voice());
            Assert.Empty(Engine.Exceptions);
        }

        // ---------- the old bag games ----------

        // The old scenes are not in the build list: their objects are built into the running scene.
        void BootOldScene(Action build)
        {
            // Booting the map with an empty builder gives a live scene; the old game is built into
            // it, and one frame runs so its objects wake.
            Boot(Scenes.Map, () => { });
            using (Engine.BuildScene()) build();
            Engine.Frame();
        }

        /// <summary>
        /// The old games use 3D BoxColliders, while the luggage pick uses BoxCollider2D.
        /// </summary>
        static T Boxed<T>(string name, Vector3 position, Transform parent = null) where T : Component
        {
            var component = Make<T>(name, position, parent);
            component.gameObject.AddComponent<BoxCollider>();
            return component;
        }

        // A mouse press on a world point, held while the pointer goes to another, and let go there.
        static void MouseDrag(Vector3 from, Vector3 to)
        {
            // Screen points come from Camera.main, so the scene needs a main camera. The press
            // lasts a frame and the held pointer stays 1.5 s on the target before release,
            // followed by 1 s more: about 2.5 s of engine time per drag.
            Engine.SetPointer(Camera.main.WorldToScreenPoint(from), true);
            Engine.Frame();
            Engine.SetPointer(Camera.main.WorldToScreenPoint(to), true);
            Engine.Run(1.5f);
            Engine.SetPointer(Camera.main.WorldToScreenPoint(to), false);
            Engine.Frame();
            Engine.Run(1f);
        }

        /// <summary>
        /// Eight bags tagged Bag sit under the chooser at x = i * 1.5 - 6, from -6 to 4.5, at y -3.
        /// The conveyor's 8 x 2 collider around (0, 1.5) covers x -4..4 and y 0.5..2.5, so drops at
        /// the belt's centre and at x -3 both land on it.
        /// </summary>
        static void BuildChooseBag()
        {
            MainCamera();
            var choser = Make<Assets._Scripts.Game.G1ChooseBag.Choser1>("Choser");
            choser.BagSprites = Enumerable.Range(0, 20).Select(i => Named("Bag" + i)).ToArray();
            for (int i = 0; i < 8; i++)
            {
                var bag = Boxed<Assets._Scripts.Game.G1ChooseBag.Item1>("Bag" + i, new Vector3(i * 1.5f - 6, -3), choser.transform);
                bag.gameObject.tag = "Bag";
                bag.gameObject.AddComponent<SpriteRenderer>();
            }
            var conveyor = Boxed<Assets._Scripts.Game.G1ChooseBag.Conveyor1>("Conveyor", new Vector3(0, 1.5f));
            conveyor.GetComponent<BoxCollider>().size = new Vector3(8, 2, 1);
            conveyor.Tape = new GameObject("Tape").transform;
            var ui = Make<Assets._Scripts.Game.G1ChooseBag.Interface1>("Interface");
            ui.Conveyor = conveyor;
            ui.Choser = choser;
            ui.SubmitButton = Boxed<Assets._Scripts.All.Button>("Submit", new Vector3(6, 4));
            ui.SubmitButton.gameObject.AddComponent<Animator>();
            ui.ShowQuestButton = Make<Assets._Scripts.All.Button>("ShowQuest", new Vector3(-6, 4));
            var panel = Make<SpriteRenderer>("QuestPanel", new Vector3(0, 4));
            panel.gameObject.AddComponent<Assets._Scripts.All.Button>();
            // The quest panel is itself a button and shows up to five bags through its renderers.
            ui.QuestPanel = panel.gameObject.AddComponent<Assets._Scripts.Game.G1ChooseBag.QuestPanel1>();
            ui.QuestPanel.BagsRenderer = Enumerable.Range(0, 5).Select(i => Make<SpriteRenderer>("QuestBag" + i, default, panel.transform)).ToArray();
            ui.QuestPanel.Text = Make<Text>("QuestText");
            Make<Assets._Scripts.Game.G1ChooseBag.GameContoller1>("Game").Interface = ui;
        }

        /// <summary>
        /// OnMouseUp is sent only while the submit collider is enabled, so a press while the button
        /// is away is skipped, not forced.
        /// </summary>
        static void Submit()
        {
            var submit = GameObject.Find("Submit");
            if (submit.GetComponent<BoxCollider>().enabled) submit.SendMessage("OnMouseUp");
            Engine.Frame();
        }

        [Fact]
        public void ChooseBagPutsTheAskedBagsOfThreeQuestsOnTheBeltAndGoesToTheMenu()
        {
            BootOldScene(BuildChooseBag);
            var game = GameObject.Find("Game").GetComponent<Assets._Scripts.Game.G1ChooseBag.GameContoller1>();
            var belt = GameObject.Find("Conveyor").transform.position;
            // Three quests; each round reads how many bags the first remaining quest asks for.
            for (int quest = 0; quest < 3; quest++)
            {
                var asked = game.Quests.First().Count;
                var bags = Enumerable.Range(0, 8).Select(i => GameObject.Find("Bag" + i).GetComponent<Assets._Scripts.Game.G1ChooseBag.Item1>()).ToList();
                // Only as many bags as asked are dragged, taken from those that report
                // IsCorrectItem.
                var right = bags.Where(b => b.IsCorrectItem).Take(asked).ToList();
                foreach (var bag in right) MouseDrag(bag.transform.position, belt);
                var wrong = bags.FirstOrDefault(b => !b.IsCorrectItem);
                if (wrong != null)
                {
                    // The belt takes a bag not asked for, but the submit refuses the load (the button comes back a
                    // second later); taken off the belt, the bag goes back to its place.
                    var place = wrong.transform.position;
                    // The wrong bag is dropped at x -3 on the belt, away from the centre where the
                    // right bags went.
                    MouseDrag(place, new Vector3(belt.x - 3, belt.y));
                    Submit();
                    Engine.Run(1.5f);
                    Assert.True(wrong.IsOnConveyor);
                    // The quest is not used up: the count stays at 3 - quest, which is 3 in the
                    // first round.
                    Assert.Equal(3 - quest, game.Quests.Count);
                    // Dragged off the belt to y -1 below its place, the bag must come back within
                    // 0.1 of where it started.
                    MouseDrag(wrong.transform.position, new Vector3(place.x, -1));
                    Assert.False(wrong.IsOnConveyor);
                    Assert.True(Vector3.Distance(place, wrong.transform.position) < 0.1f);
                }
                Submit();
                // The round ends when the first right bag leaves the belt, or at the menu after
                // the last quest.
                Assert.True(Engine.RunUntil(() => !right[0].IsOnConveyor || loader.GetCurrentScene() == Scenes.Menu, 10f));
                Engine.Run(0.5f);
            }
            Assert.True(Reached(loader, Scenes.Menu));
            Assert.Empty(Engine.Exceptions);
        }

        // The old items-in-bag game's classes are internal: they are reached by name.
        static Component Old(string type, string name, Vector3 position = default, Transform parent = null) =>
            Make<Transform>(name, position, parent).gameObject.AddComponent(typeof(Assets._Scripts.Game.G1ChooseBag.Item1).Assembly
                .GetType("Assets._Scripts.Game.G2InBag." + type));

        /// <summary>
        /// Builds the items-in-bag scene: the scanner with its shadow at (2, 1), a shown bag with
        /// two item renderers, the belt with colour lists and a respawn point at (-6, 1), 25 things
        /// on a 5 x 5 grid, the interface with three buttons and the porter, and the game
        /// controller.
        /// </summary>
        static void BuildItemsInBag()
        {
            var xray = Old("XRay1", "XRay1");
            Set(xray, "Shadow", Make<SpriteRenderer>("ScannerShadow", new Vector3(2, 1)));
            Set(xray, "Lamp", Make<SpriteRenderer>("ScannerLamp"));
            Set(xray, "Curve", new AnimationCurve());
            // 25 machine sprites, numbered like the things' SpriteId.
            Set(xray, "SpritesInMachine", Enumerable.Range(0, 25).Select(i => Named("InMachine" + i)).ToList());
            Set(xray, "BagSprites", Enumerable.Range(0, 5).Select(i => Named("BagShape" + i)).ToList());
            var shown = Make<SpriteRenderer>("ScannerBag", new Vector3(2, 1));
            Make<SpriteRenderer>("Shown0", default, shown.transform);
            Make<SpriteRenderer>("Shown1", default, shown.transform);
            Set(xray, "Bag", shown.gameObject);
            Set(xray, "bag", new GameObject("SecondBag"));

            var convayor = Old("Convayor", "Convayor");
            // This belt's size fields are named averageBags and smallerBags, unlike the luggage
            // game's avarageBags and smallestBags.
            foreach (var size in new[] { "largeBags", "averageBags", "normalBags", "smallBags", "smallerBags" })
                Set(convayor, size, AllColours());
            Set(convayor, "poinOfRespount", new GameObject("Respawn") { transform = { position = new Vector3(-6, 1) } });
            Set(convayor, "XRay", xray);
            Set(convayor, "Tape", new GameObject("Tape").transform);
            Set(convayor, "BagParent", new GameObject("BagParent").transform);

            var choser = Old("Choser1", "Choser");
            for (int i = 0; i < 25; i++)
            {
                var page = new GameObject("Page" + i).transform;
                page.SetParent(choser.transform);
                // Integer division puts page i at x = i % 5 * 2 - 4 and y = -1.5 - i / 5, so item
                // 7 sits at (0, -2.5) and item 24 at (4, -5.5).
                page.position = new Vector3(i % 5 * 2 - 4, -1.5f - i / 5);
                var item = Old("Item1", "Item" + i, page.position, page);
                item.gameObject.AddComponent<BoxCollider>();
                item.gameObject.AddComponent<SpriteRenderer>();
                item.gameObject.tag = "Item";
                // SpriteId equals the item's number, which lets the test find Item n from the
                // InMachine n sprite shown in the scanner.
                Set(item, "SpriteId", i);
            }

            var ui = Old("Interface", "Interface");
            Set(ui, "Choser", choser);
            Set(ui, "Convayor", convayor);
            foreach (var button in new[] { "ButtonLeft", "ButtonRight", "ButtonMenu" })
                Set(ui, button, Make<Assets._Scripts.All.Button>(button));
            Set(ui, "Porter", Old("Porter1", "Porter"));
            // The porter gets its Animator after Old has made it, so the test can read its State.
            GameObject.Find("Porter").AddComponent<Animator>();
            var game = Old("GameController", "Game");
            Set(game, "Interface", ui);
            Set(game, "leftArrow", new GameObject("LeftArrow"));
            Set(game, "rightArrow", new GameObject("RightArrow"));
        }

        [Fact]
        public void ItemsInBagScansTheChosenBagsTakesTheirThingsOutAndGoesToTheMenuCountingTheGame()
        {
            ChosenCountryAndGameModeContainer1.SetGameMode(false);
            GameOneServiceContainer.Nullable();
            // Four average bags are recorded as chosen, Red twice. At the end CountOfBagsInGame2
            // is checked to be 4, while three bags are counted as scanned.
            foreach (var colour in new[] { AirportEnums.ColorEnums.Red, AirportEnums.ColorEnums.Blue, AirportEnums.ColorEnums.Green, AirportEnums.ColorEnums.Red })
                GameOneServiceContainer.AddCollorAndTypeOfBag(colour, AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average);
            Boot(Scenes.MiniGameWithBags, () =>
            {
                MainCamera();
                SoundPlayers();
                Make<AudioSource>("SoundManager").gameObject.AddComponent<SoundManager>();
                BuildItemsInBag();
            });

            var porter = GameObject.Find("Porter").GetComponent<Animator>();
            var shown = GameObject.Find("ScannerBag").transform;
            var shadow = GameObject.Find("ScannerShadow").transform.position;
            int bags = 0;
            bool mistakeMade = false;
            // Each pass waits up to 30 s for the porter's State to reach 1 or for the menu;
            // reaching the menu ends the loop.
            while (Engine.RunUntil(() => porter.GetInteger("State") == 1 || loader.GetCurrentScene() == Scenes.Menu, 30f)
                   && loader.GetCurrentScene() != Scenes.Menu)
            {
                // The porter's animation drops the bag on the belt; the belt takes it into the scanner.
                porter.gameObject.SendMessage("BagDroped");
                porter.gameObject.SendMessage("ToStart");
                Engine.Run(4f);
                bags++;
                // The shown bag's two children hold its things; each active child's sprite name,
                // InMachine plus a number, gives the number of the thing to take out.
                var ids = Enumerable.Range(0, 2).Where(i => shown.GetChild(i).gameObject.activeSelf)
                    .Select(i => int.Parse(shown.GetChild(i).GetComponent<SpriteRenderer>().sprite.name.Substring("InMachine".Length))).ToList();
                if (!mistakeMade)
                {
                    // A thing that is not in the bag goes back to its place.
                    var other = GameObject.Find("Item" + Enumerable.Range(0, 25).First(i => !ids.Contains(i))).transform;
                    // The first thing not shown in the bag, dropped on the scanner shadow, must
                    // return to its page (local position within 0.05 of zero) within 3 s, and the
                    // shown things stay as they were.
                    MouseDrag(other.position, shadow);
                    Assert.True(Engine.RunUntil(() => other.localPosition.magnitude < 0.05f, 3f));
                    Assert.Equal(ids.Count, Enumerable.Range(0, 2).Count(i => shown.GetChild(i).gameObject.activeSelf));
                    mistakeMade = true;
                }
                // Dropping each shown thing on the shadow takes it out, after which no child of
                // the shown bag is active.
                foreach (var id in ids) MouseDrag(GameObject.Find("Item" + id).transform.position, shadow);
                Assert.DoesNotContain(Enumerable.Range(0, 2), i => shown.GetChild(i).gameObject.activeSelf);
            }

            Assert.Equal(3, bags);
            Assert.True(Reached(loader, Scenes.Menu));
            Assert.Equal(4, PlayerPrefs.GetInt("CountOfBagsInGame2"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
