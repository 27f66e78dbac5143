/*
 * Runs four in-plane scenes through the scene loader and checks how each one plays out. Each test
 * registers a builder under the scene's name, so the scene's objects are created with hand-set
 * private fields when the loader reaches it. The test then advances frames, taps or clicks
 * colliders, and asserts on voice clips, positions, animator flags, PlayerPrefs and the next scene
 * reached. The seating test checks the names and colours it stores between scenes, and the
 * fasten-belts test feeds a hand-made copy of that data into its own scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pointer = UnityEngine.Pointer;
using AirportNew.Character;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame;
using AirportNew.GamesInsidePlane.SecurityMeasures.TV_Clip;
using AirportNew.InitializerOnInit;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.PassangersSeatingsMiniGame.Character;
using FenveFen;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests
{
    // The games inside the plane: passenger seating, the security measures, the safety TV clip and the fasten-belts game.
    public class SeatingAndSecurityTests : GameTest
    {
        /// <summary>
        /// The loader started by Boot or directly by a test, kept so later asserts can check which
        /// scene it has reached.
        /// </summary>
        SceneLoader loader;

        /// <summary>
        /// Each test builds its own instance, so this runs before every test: it adds the installer
        /// to the ProjectContext prefab and clears the cross-scene data, so no test sees data
        /// stored by an earlier one.
        /// </summary>
        public SeatingAndSecurityTests()
        {
            Resources.Load<GameObject>("ProjectContext").AddComponent<ProjectInstaller>();
            CroossSceneData.Clear();
        }


        /// <summary>
        /// Creates a bare GameObject at the given world position (the origin by default) and
        /// returns the single component added to it.
        /// </summary>
        static T Make<T>(string name, Vector3 position = default) where T : Component
        {
            var go = new GameObject(name);
            go.transform.position = position;
            return go.AddComponent<T>();
        }

        // The game starts from the loader, whose first scene is the one under test; the scene's objects are built
        // when it loads.
        void Boot(Scenes scene, Action build)
        {
            // The key is the scene's name as a string, so it must match the name the loader asks
            // for; assigning replaces any builder registered earlier for that scene.
            Engine.SceneBuilders[scene.ToString()] = build;
            loader = StartLoader(scene);
            // Fails the test at once if the loader never reaches the scene.
            Assert.True(Reached(loader, scene));
        }

        static void Tap()
        {
            // A press and a release on separate frames at the origin, so code that waits for the
            // pointer to go down and then up sees both edges.
            Engine.SetPointer(Vector3.zero, true);
            Engine.Frame();
            Engine.SetPointer(Vector3.zero, false);
            Engine.Frame();
        }

        // The voice the level's sound manager was last asked for.
        static string Voice() => GameObject.Find("LevelSoundManager").GetComponents<AudioSource>()[1].clip?.name;

        /// <summary>
        /// Builds eight chairs, each with a sit point and a back sprite, and one passenger per
        /// Passanger enum value. It then wires them through private fields into the character,
        /// seating, salon and level controllers and the installer that binds them.
        /// </summary>
        static void BuildSecurityMeasures()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var camera = MainCamera().GetComponent<Camera>();
            var stewardess = Make<Stewardess>("Stewardess");
            stewardess.gameObject.AddComponent<Animator>();
            var passengers = new List<MyPassangerBase>();
            var chairs = new List<MyChair>();
            for (int i = 0; i < 8; i++)
            {
                var chair = Make<MyChair>("Chair" + i, new Vector3(i, 0));
                chair.id = i;
                chair.gameObject.AddComponent<Animator>();
                // The sit point must be set before GetSitPoint is called on the next line.
                Set(chair, "sitPoint", new GameObject("SitPoint" + i).transform);
                // With worldPositionStays false the sit point keeps a zero local position, so it
                // sits at the chair's origin, x equal to the chair's index.
                chair.GetSitPoint().SetParent(chair.transform, false);
                var back = new GameObject("Back" + i).AddComponent<SpriteRenderer>();
                back.transform.SetParent(chair.transform, false);
                Set(chair, "_back", back);
                chairs.Add(chair);
            }
            foreach (Passanger type in Enum.GetValues(typeof(Passanger)))
            {
                var passenger = Make<SM_Passenger>(type.ToString());
                passenger.gameObject.AddComponent<Animator>();
                var pupil = new GameObject("Pupil").transform;
                pupil.SetParent(passenger.transform, false);
                // The pupil transform is what the test watches: a positive local y means the
                // passenger is looking up.
                passenger.gameObject.AddComponent<EyesAdjuster>().Pupils = new[] { pupil };
                Set(passenger, "_spriteRendererContainer", new List<SpriteRenderer> { passenger.gameObject.AddComponent<SpriteRenderer>() });
                var my = passenger.gameObject.AddComponent<MyPassangerBase>();
                Set(my, "_passanger", type);
                passengers.Add(my);
            }
            var characters = Make<SM_CharacterController>("Characters");
            Set(characters, "_stewardess", stewardess);
            // Passengers are listed in enum order and cast to the base character type that the
            // controller field holds.
            Set(characters, "_passengers", passengers.Select(p => (ACharacter)p.GetComponent<SM_Passenger>()).ToList());
            // Sit points are in chair order, so the first one belongs to Chair0.
            Set(characters, "_chairsPointsForPassengers", chairs.Select(c => c.GetSitPoint()).ToList());
            var seatings = Make<SM_SeatingsController>("Seatings");
            // Finds each back by the name "Back" plus the chair's id, so it relies on id matching
            // the loop index set above.
            Set(seatings, "_seatingsBacks", chairs.Select(c => c.transform.Find("Back" + c.id).GetComponent<SpriteRenderer>()).ToList());
            var salon = Make<SM_SalonController>("Salon");
            Set(salon, "_cameraMain", camera);
            Set(salon, "_tv", new GameObject("TV").transform);
            var level = Make<SM_LevelController>("Level");
            level.Stewardess = stewardess.transform;
            Set(level, "_pessengers", passengers);
            Set(level, "_chairs", chairs);
            var installer = Make<SM_ScriptsInstaller>("Installer");
            Set(installer, "_levelController", level);
            Set(installer, "_dialogController", Make<SM_DialogController>("Dialogs"));
            Set(installer, "_characterController", characters);
            Set(installer, "_seatingsController", seatings);
            Set(installer, "_salonController", salon);
        }

        [Fact]
        public void SecurityMeasuresShowsTheTvClipOnTheFirstEntryAndTheFastenBeltsGameOnTheSecond()
        {
            // On the first entry the passengers are seated and the scene moves on to the TV clip.
            // On the second entry the sds-25 line plays before the fasten-belts game, and the
            // PlayerPrefs flag goes from 1 back to 0.
            Boot(Scenes.SecurityMeasures, BuildSecurityMeasures);
            var papa = GameObject.Find("Papa").transform;
            // The passenger named Papa ends up parented to the first chair's sit point.
            Assert.Equal("SitPoint0", papa.parent.name);
            // The TV shows above the passengers, and they look up at it.
            Assert.True(Engine.RunUntil(() => papa.Find("Pupil").localPosition.y > 0, 5f));

            Assert.True(Reached(loader, Scenes.SecurityMeasuresTvClip));
            // The flag records that the scene was already entered once; it reads 1 after the first
            // visit and 0 after the second.
            Assert.Equal(1, PlayerPrefs.GetInt("_isSMEnteredSecondTime"));

            // The clip's end brings the player back (its own test follows it there).
            loader.SwitchToScene(Scenes.SecurityMeasures);
            Assert.True(Reached(loader, Scenes.SecurityMeasures));
            Assert.True(Engine.RunUntil(() => Voice() == "sds-25", 10f));
            Assert.True(Reached(loader, Scenes.SecurityMeasuresFastenBeltsMiniGame));
            Assert.Equal(0, PlayerPrefs.GetInt("_isSMEnteredSecondTime"));
            // No exception was reported by the engine during the whole run.
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Builds the clip scene: four icons, a glow, the stewardess dialog and a level controller
        /// whose _dictor source is returned so the test can read which line is playing.
        /// </summary>
        static SM_TV_LevelController BuildTvClip()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var stewardess = Make<Stewardess>("Stewardess");
            stewardess.gameObject.AddComponent<Animator>();
            var icons = Make<SM_TV_IconsController>("Icons");
            string[] names = { "_iconCloseBelts", "_iconCellPhone", "_iconNoSmoking", "_iconsStewardess" };
            for (int i = 0; i < names.Length; i++)
                Set(icons, names[i], new GameObject(names[i]) { transform = { position = new Vector3(i + 1, 0) } }.transform);
            Set(icons, "_glow", new GameObject("Glow").transform);
            var dialogs = Make<SM_TV_DialogController>("Dialogs");
            dialogs.SetStewardess(stewardess);
            var level = Make<SM_TV_LevelController>("Level");
            level._dictor = level.gameObject.AddComponent<AudioSource>();
            Set(level, "_stewardess", stewardess);
            var installer = Make<SM_TV_ScriptsInstaller>("Installer");
            Set(installer, "_iconsController", icons);
            Set(installer, "_dialogController", dialogs);
            return level;
        }

        [Fact]
        public void TheTvClipSaysSixLinesWithGlowingIconsATapSkipsALineThenBackToSecurityMeasures()
        {
            SM_TV_LevelController level = null;
            // The builder captures the level controller so the test can wait until the scene is
            // actually built.
            Engine.SceneBuilders[Scenes.SecurityMeasuresTvClip.ToString()] = () => level = BuildTvClip();
            loader = StartLoader(Scenes.SecurityMeasuresTvClip);
            Assert.True(Engine.RunUntil(() => level != null, 5f));
            Tap();                                       // a tap before the first line leaves it in place
            // After 1.5 seconds the first line, sds-19, is playing.
            Engine.Run(1.5f);
            Assert.Equal("sds-19", level._dictor.clip?.name);
            var glow = UnityEngine.Object.FindObjectOfType<SM_TV_IconsController>().GetGlow().gameObject;

            // Skipping sds-19 starts sds-20 at once and moves the glow onto the first icon, at x =
            // 1.
            Tap();
            Assert.Equal("sds-20", level._dictor.clip.name);
            Assert.Equal(1f, glow.transform.position.x);
            // Unskipped, a line runs to its end and the next one follows.
            Assert.True(Engine.RunUntil(() => level._dictor.clip.name == "sds-21", 5f));
            Assert.Equal(2f, glow.transform.position.x);
            Tap();
            Assert.Equal("sds-22", level._dictor.clip.name);
            Assert.Equal(3f, glow.transform.position.x);
            Tap();
            Assert.Equal("sds-23", level._dictor.clip.name);
            Assert.Equal(4f, glow.transform.position.x);
            // The sixth line, sds-24, has no icon, so the glow is hidden, and the clip stays on
            // screen until another tap.
            Tap();
            Assert.Equal("sds-24", level._dictor.clip.name);
            Assert.False(glow.activeSelf);
            Assert.Equal(Scenes.SecurityMeasuresTvClip, loader.GetCurrentScene());

            // A tap after the last line leaves the clip and returns to the security measures
            // scene.
            Tap();
            Assert.True(Reached(loader, Scenes.SecurityMeasures));
            Assert.Empty(Engine.Exceptions);
        }
    
        /// <summary>
        /// Builds eight passengers with seat points, eight seat animators with back sprites, and
        /// eight belt buttons wired to the tap controller; returns the buttons in index order.
        /// </summary>
        static List<SM_FB_BeltButton> BuildFastenBelts()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var stewardess = Make<Stewardess>("Stewardess");
            stewardess.gameObject.AddComponent<Animator>();
            var passengers = new List<ACharacter>();
            var points = new List<Transform>();
            var seats = new List<Animator>();
            var backs = new List<SpriteRenderer>();
            var buttons = new List<SM_FB_BeltButton>();
            for (int i = 0; i < 8; i++)
            {
                var passenger = Make<SM_Passenger>("Passenger" + i);
                passenger.gameObject.AddComponent<Animator>();
                Set(passenger, "_spriteRendererContainer", new List<SpriteRenderer> { passenger.gameObject.AddComponent<SpriteRenderer>() });
                passengers.Add(passenger);
                // Point i is at (i, 1), so a passenger placed on seat 0 stands at (0, 1).
                points.Add(new GameObject("Point" + i) { transform = { position = new Vector3(i, 1) } }.transform);
                seats.Add(Make<Animator>("Seat" + i));
                backs.Add(seats[i].gameObject.AddComponent<SpriteRenderer>());
                var button = Make<SM_FB_BeltButton>("Belt" + i);
                button.transform.localScale = Vector3.zero; // hidden until the game shows it
                button.gameObject.AddComponent<BoxCollider2D>();
                Set(button, "_spriteRendererButton", button.gameObject.AddComponent<SpriteRenderer>());
                // The index ties button i to passenger i and to Seat i; the test uses it to find
                // both.
                Set(button, "_indexOfPassenger", i);
                buttons.Add(button);
            }
            var characters = Make<SM_FB_CharacterController>("Characters");
            Set(characters, "_stewardess", stewardess);
            Set(characters, "_passengers", passengers);
            Set(characters, "_chairsPointsForPassengers", points);
            var seatings = Make<SM_FB_SeatingsController>("Seatings");
            Set(seatings, "_animatorsSeatings", seats);
            Set(seatings, "_seatingsBacks", backs);
            var taps = Make<SM_FB_TapController>("Taps");
            Set(taps, "_beltButtons", buttons);
            var installer = Make<SM_FB_ScriptsInstaller>("Installer");
            Set(installer, "_levelController", Make<SM_FB_LevelController>("Level"));
            Set(installer, "_dialogController", Make<SM_FB_DialogController>("Dialogs"));
            Set(installer, "_characterController", characters);
            Set(installer, "_seatingsController", seatings);
            Set(installer, "_unitsController", Make<SM_FB_UnitsController>("Units"));
            Set(installer, "_tapController", taps);
            return buttons;
        }

        [Fact]
        public void FastenBeltsTapsEveryRedButtonThenTheFinalLineAndTheMap()
        {
            // What the seating game stored for the games after it: the passengers by seat and the seats' colours.
            // It names the six it seated; the other two keep their places.
            var names = Enumerable.Range(0, 6).Select(i => "Passenger" + (5 - i)).ToList();
            // Names are reversed, so seat 0 holds "Passenger5" and seat 5 holds "Passenger0";
            // colours are ColorsEnum values 0 to 5 in seat order.
            var colors = Enumerable.Range(0, 6).Select(i => (ColorsEnum)i).ToList();
            // Stored in memory before the boot so the scene can read it while it loads.
            ProjectContext.Instance.Container.Resolve<IParametersBetweenScenesManager>()
                .SerializeInMemory(new ParamsBetween_PassSeat_And_SecMeas(colors, names, true));
            // Progress starts at 5; finishing this game should raise it to 6.
            PlayerPrefs.SetInt("scenes_games_complete", 5);
            List<SM_FB_BeltButton> buttons = null;
            Boot(Scenes.SecurityMeasuresFastenBeltsMiniGame, () => buttons = BuildFastenBelts());
            // Passenger5 is at point 0, (0, 1), because names[0] is "Passenger5".
            Assert.Equal(new Vector3(0, 1), GameObject.Find("Passenger5").transform.position);

            // The scene starts with three belts fastened and five unfastened; the test does not
            // rely on which ones.
            var green = buttons.Where(b => b.GetBeltState() == SM_FB_BeltButton.BeltsStates.FASTEN).ToList();
            var red = buttons.Where(b => b.GetBeltState() == SM_FB_BeltButton.BeltsStates.UNFASTEN).ToList();
            Assert.Equal(3, green.Count);
            Assert.Equal(5, red.Count);
            Assert.True(Engine.RunUntil(() => Voice() == "sds-27", 10f));
            // Comparing as Vector2 ignores z, so this waits only until each button's x and y scale
            // have grown to 1.
            Assert.True(Engine.RunUntil(() => buttons.All(b => (Vector2)b.transform.localScale == Vector2.one), 10f));

            // Left alone, the stewardess reminds the player to tap the red buttons.
            Assert.True(Engine.RunUntil(() => Voice() == "sds-28", 15f));
            // Waits for the voice to stop so the click below is heard; its result is not asserted.
            Engine.RunUntil(() => !GameObject.Find("LevelSoundManager").GetComponents<AudioSource>()[1].isPlaying, 5f);
            // Tapping an already fastened button gives the sds-29 line.
            Pointer.Click(green[0].gameObject);
            Assert.Equal("sds-29", Voice());

            foreach (var button in red)
            {
                Pointer.Click(button.gameObject);
                Assert.Equal(SM_FB_BeltButton.BeltsStates.FASTEN, button.GetBeltState());
                int index = button.GetIndexOfPassenger();
                // Seats 0 to 5 hold the stored names, so button 2 maps to names[2], "Passenger3";
                // seats 6 and 7 keep their own passengers, so button 7 maps to "Passenger7".
                Assert.True(GameObject.Find(index < 6 ? names[index] : "Passenger" + index).GetComponent<Animator>().GetBool("needFastenBelts"));
                Assert.True(GameObject.Find("Seat" + button.GetIndexOfPassenger()).GetComponent<Animator>().GetBool("needLock"));
            }
            // Once the last red button is fastened, sds-30 plays and the buttons' colliders are
            // turned off.
            Assert.Equal("sds-30", Voice());
            Assert.False(buttons[0].GetComponent<Collider2D>().enabled);

            Assert.True(Reached(loader, Scenes.Map));
            // The progress counter went from 5 to 6.
            Assert.Equal(6, PlayerPrefs.GetInt("scenes_games_complete"));
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Creates a sprite and parents it without changing its local position; a null parent
        /// leaves it at the root.
        /// </summary>
        static SpriteRenderer Sprite(string name, Transform parent = null)
        {
            var sprite = Make<SpriteRenderer>(name);
            sprite.transform.SetParent(parent, false);
            return sprite;
        }

        /// <summary>
        /// Builds eight passengers queued off screen, six chairs with matching cloud prompts at x =
        /// 0 to 5, and three shelves. It wires them into the installer and returns the character
        /// controller and the chairs for the test to drive.
        /// </summary>
        static (PassangersSeatingsMiniGameCharacterController, List<Chair>) BuildPassengerSeating()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            MainCamera();
            var stewardess = Make<Stewardess>("Stewardess");
            stewardess.gameObject.AddComponent<Animator>();
            Set(stewardess, "_sprRendContainer", new List<SpriteRenderer>());
            // The three rows the passengers walk to, and where each jumps into its seat from.
            var jumps = new[] { -2.06f, 1.6499999f, 5.23f }.Select(x => new VeckorKeyValuePairHolder
            {
                position = new Vector2(x, -3.11f),
                _data = new[] { RowsEnum.FAR_CAMERA_ROW, RowsEnum.CLOSE_CAMERA_ROW }
                    .Select(r => new DataContainer { _row = r, _placeFromWillJump = new Vector3(x + 0.5f, -2.5f) }).ToArray()
            }).ToList();
            var passengers = new List<ACharacter>();
            for (int i = 0; i < 8; i++)
            {
                // The queue runs leftwards: Passenger0 starts at x = -12 and Passenger7 at x =
                // -19.
                var passenger = Make<PassengerInPlane>("Passenger" + i, new Vector3(-12 - i, -3.4f));
                passenger.gameObject.AddComponent<Animator>();
                // Types repeat every six passengers, so Passenger6 and Passenger7 have the same
                // types as Passenger0 and Passenger1.
                passenger.type = (Passanger)(i % 6);
                Set(passenger, "_sprRendContainer", new List<SpriteRenderer> { Sprite("Body" + i, passenger.transform) });
                Set(passenger, "_ticket", Sprite("Ticket" + i, passenger.transform).gameObject.AddComponent<Ticket>());
                Set(passenger, "_bag", Sprite("Bag" + i, passenger.transform).gameObject.AddComponent<BagInPlane>());
                // Every passenger's dictionary holds the same list of jump positions.
                var jump = passenger.gameObject.AddComponent<FakeDictionary>();
                Set(jump, "_some", jumps);
                Set(passenger, "_positionsToJump", jump);
                passengers.Add(passenger);
            }
            var characters = Make<PassangersSeatingsMiniGameCharacterController>("Characters");
            characters.Steps = characters.gameObject.AddComponent<AudioSource>();
            Set(characters, "_passengers", passengers);
            Set(characters, "_stewardess", stewardess);
            Set(characters, "_passengersWithoutActions", new List<Passanger>());
            var chairs = new List<Chair>();
            var prompts = new List<APromptObject>();
            for (int i = 0; i < 6; i++)
            {
                var chair = Make<Chair>("Chair" + i, new Vector3(i, 0));
                Set(chair, "_spriteOfBackrest", Sprite("Backrest" + i, chair.transform));
                chairs.Add(chair);
                var prompt = Make<CloudPromptObject>("Prompt" + i, new Vector3(i, 1));
                Set(prompt, "_sprite", prompt.gameObject.AddComponent<SpriteRenderer>());
                prompts.Add(prompt);
            }
            var chairController = Make<PassengerSeatingMiniGameChairController>("ChairController");
            Set(chairController, "_chairsContainer", chairs);
            var shelves = new List<Shelf>();
            for (int i = 0; i < 3; i++)
            {
                var shelf = Make<Shelf>("Shelf" + i);
                Set(shelf, "_labels", new[] { Sprite("LabelL" + i, shelf.transform), Sprite("LabelR" + i, shelf.transform) });
                // Shelf i throws bags at x = -5 + 3i on the left and -4 + 3i on the right, so
                // shelf 0 uses -5 and -4 and shelf 2 uses 1 and 2.
                Set(shelf, "_leftPosToThrowBag", new Vector3(-5 + 3 * i, -3.4f));
                Set(shelf, "_rightPosToThrowBag", new Vector3(-4 + 3 * i, -3.4f));
                shelves.Add(shelf);
            }
            var shelvesController = Make<PassangersSeatingsMiniGameShelvesController>("Shelves");
            Set(shelvesController, "_shelves", shelves);
            var clouds = Make<PassangersSeatingsMiniGameCloudController>("Clouds");
            Set(clouds, "_listOfClouds", Enumerable.Range(0, 3).Select(i => new GameObject("Cloud" + i).transform).ToList());
            var promptsController = Make<PassengerSeatingsMiniGamePromptsController>("Prompts");
            Set(promptsController, "_promptsObject", prompts);
            var level = Make<PassengersSeatingMiniGameLevelController>("Level");
            Set(level, "_passengersWithoutActions", new List<Passanger>());
            var installer = Make<PassengersSeatingMiniGameInstaller>("Installer");
            Set(installer, "_dialogController", Make<PassengersSeatingMiniGameDialogController>("Dialogs"));
            Set(installer, "_loadNextLevelController", Make<PassengersSeatingMiniGameLoadNextLevelController>("LoadNext"));
            Set(installer, "_characterController", characters);
            Set(installer, "_cheirController", chairController);
            Set(installer, "_colorslAndRowSetterController", Make<PassangersSeatingsMiniGameColAndRowSetterController>("ColorsAndRows"));
            Set(installer, "_tapController", Make<PassangersSeatingsMiniGameTapController>("Taps"));
            Set(installer, "_shelvesController", shelvesController);
            Set(installer, "_cloudController", clouds);
            Set(installer, "_promptsController", promptsController);
            return (characters, chairs);
        }

        [Fact]
        public void EachPassengerSitsInTheChairOfItsTicketColourThenProgressFiveAndTheMap()
        {
            EventsManager.Instance.Dispose();
            PassangersSeatingsMiniGameCharacterController characters = null;
            List<Chair> chairs = null;
            Boot(Scenes.PassengerSeatingMiniGame, () => (characters, chairs) = BuildPassengerSeating());
            // Eight passengers were built, but the controller reports six characters after
            // loading.
            var names = characters.GetCharacters().Select(c => c.name).ToList();
            var colors = names.Select(n => ((PassengerInPlane)characters.GetCharacters().First(c => c.name == n)).GetColorOfTicket()).ToList();
            Assert.Equal(6, names.Count);
            // Chair colours and the stored cross-scene colours both follow the passengers' ticket
            // colours in the same order.
            Assert.Equal(colors, chairs.Select(c => c.GetColor()));
            Assert.Equal(colors, CroossSceneData.GetData().Select(d => d.color));

            // Only the first passenger gets a wrong chair tapped before the right one.
            bool mistaken = false;
            for (int seated = 0; seated < 6; seated++)
            {
                // Each passenger's turn begins with the sds-2 line; the extra 0.2 seconds let the
                // turn settle before clicking.
                Assert.True(Engine.RunUntil(() => Voice() == "sds-2", 30f));
                Engine.Run(0.2f);
                var passenger = characters.GetCurrentPassenger();
                var chair = chairs.First(c => c.GetColor() == passenger.GetColorOfTicket());
                if (!mistaken)
                {
                    // Tapping a chair of another colour plays sds-13 and leaves the passenger
                    // waiting at (-6, -3.4).
                    Pointer.Click(chairs.First(c => c != chair).gameObject);
                    Assert.Equal("sds-13", Voice());
                    Assert.Equal(new Vector3(-6, -3.4f), passenger.transform.position);
                    mistaken = true;
                }
                // The matching chair plays sds-14, and the passenger ends at its place before the
                // jump with the Seat flag set.
                Pointer.Click(chair.gameObject);
                Assert.Equal("sds-14", Voice());
                Assert.True(Engine.RunUntil(() => passenger.GetAnimator().GetBool("Seat"), 30f));
                var jump = (Vector3)passenger.GetPlaceBeforeJumpPosition();
                Assert.Equal(jump, passenger.transform.position);
            }

            // After the sixth passenger, sds-15 plays, the map loads and progress is set to 5.
            Assert.True(Engine.RunUntil(() => Voice() == "sds-15", 10f));
            Assert.True(Reached(loader, Scenes.Map));
            Assert.Equal(5, PlayerPrefs.GetInt("scenes_games_complete"));
            // The games after it read the passengers by seat and the seats' colours.
            var stored = (ParamsBetween_PassSeat_And_SecMeas)ProjectContext.Instance.Container
                .Resolve<IParametersBetweenScenesManager>().DeSerializeFromMemory();
            Assert.Equal(names, stored.GetNames());
            Assert.Equal(colors, stored.GetColors());
            Assert.Empty(Engine.Exceptions);
        }
}
}
