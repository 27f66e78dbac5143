/*
 * Tests that drive the game through its scene loader: each test registers a builder for the scene
 * under test, boots the loader into that scene, then steps frames and simulates pointer input
 * while asserting on voices, PlayerPrefs, active objects and static containers. Builders assemble
 * each scene's objects by hand, including the animator states and transitions the characters'
 * behaviours rely on, and store some of them in fields that the tests then read. The constructor
 * clears singletons and prefs before any scene exists, Boot must run before a test's assertions,
 * and Dispose fails the test if the engine caught any exception while it ran.
 */
using System;
using Pointer = UnityEngine.Pointer;
using Assets._Scripts.Menu;
using Assets.Game._Airport_New.Scripts._Telvivik;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The main menu and its settings, the menu hall with the map and the ticket, passport control, the point of
    // destination and the pause menu.
    public class MenuTests : GameTest
    {
        /// <summary>
        /// Set by Boot; tests pass it to Reached and SwitchToScene to follow scene changes.
        /// </summary>
        SceneLoader loader;

        /// <summary>
        /// Runs after the base constructor, which has already reset the engine, so these resets act
        /// on statics that outlive a single test in the shared process.
        /// </summary>
        public MenuTests()
        {
            EventsManager.Instance.Dispose();
            PlayerSettings.Instance.Dispose();
            // Cleared once more after the two disposals, so each test begins with empty prefs
            // whatever those calls store.
            PlayerPrefs.DeleteAll();
            // Static fields keep their values from test to test, so they are put back to their
            // starting values here.
            DogTalkIdleBehaviour.crutch = false;
            DogTalkIdleBehaviour.crutchIndex = 0;
        }


        // No job may end with an exception the engine caught and logged.
        public override void Dispose()
        {
            // Copied before base.Dispose resets the engine, so the check sees this test's
            // exceptions even if the reset clears them; asserting last lets the base cleanup run
            // when the assertion fails.
            var caught = new System.Collections.Generic.List<Exception>(Engine.Exceptions);
            base.Dispose();
            Assert.Empty(caught);
        }


        /// <summary>
        /// The parent is set with worldPositionStays false, so the new object keeps a local
        /// position of zero under its parent.
        /// </summary>
        static GameObject Go(string name, Transform parent = null, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            return go;
        }

        /// <summary>
        /// Same as Go, with one component of type T added and returned.
        /// </summary>
        static T Make<T>(string name, Transform parent = null) where T : Component => Go(name, parent).AddComponent<T>();

        // The game starts from the loader, whose first scene is the one under test; the scene's objects are built
        // when it loads.
        void Boot(Scenes scene, Action build)
        {
            // Keyed by the enum's name; the builder runs when the loader loads that scene, and
            // Reached then waits up to its default 20 s for the switch to finish.
            Engine.SceneBuilders[scene.ToString()] = build;
            loader = StartLoader(scene);
            Assert.True(Reached(loader, scene));
        }

        // The per-scene sound manager of the old scenes, with the voice and sound sources the loading screen makes.
        static SoundManager Sounds()
        {
            // Creates the voice and sound sources first, then a SoundManager object that also
            // carries its own AudioSource.
            SoundSourceCreator.CreateSoundSource();
            VoiceObjectCreator.CreateVoiceSource();
            var go = Go("SoundManager");
            go.AddComponent<AudioSource>();
            return go.AddComponent<SoundManager>();
        }

        /// <summary>
        /// The clip name of the voice that is playing right now, or null when nothing is said;
        /// tests wait for null to know a line has ended.
        /// </summary>
        static string Voice() => VoiceObjectCreator.VoiseSource.isPlaying ? VoiceObjectCreator.VoiseSource.clip.name : null;

        // ---- the menu hall ----

        MenuController1 menu;
        /// <summary>
        /// Set by BuildMenuHall and read by the menu hall tests.
        /// </summary>
        GameObject playButton2, playButton5, map, dog;
        Transform room;

        /// <summary>
        /// The tag matches the name passed in, and the Animator, collider and rigidbody are on the
        /// object before T is added.
        /// </summary>
        static T Character<T>(string name, string tag) where T : Character1
        {
            var go = Go(name, null, tag);
            go.AddComponent<Animator>();
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<Rigidbody2D>();
            return go.AddComponent<T>();
        }

        // The PIN terminal prefab under Resources, as PaymentInstrumentController loads it.
        static void TerminalPrefab()
        {
            // The prefab is loaded, given its terminal component and children, then written back
            // under the same key, so later loads of that path return this built object.
            var prefab = Resources.Load<GameObject>("Prefabs/Terminal");
            var terminal = prefab.AddComponent<CardPayment>();
            terminal.sprite = prefab.AddComponent<SpriteRenderer>();
            terminal.cardText = Make<Text>("CardText", prefab.transform);
            terminal.cardTextBg = Make<Image>("CardTextBg", prefab.transform);
            terminal.pinOnTableText = Make<Text>("Pin", prefab.transform);
            Resources.Assets["Prefabs/Terminal"] = prefab;
        }

        // The 2+ card terminal prefab: the card is dragged onto the terminal, then OK is pressed.
        static void CardTerminalPrefab()
        {
            // The card sits at local x = -3 with tag card and the reader at x = 2 with tag
            // terminal; the 2+ test drags from one to the other by their positions.
            var prefab = Resources.Load<GameObject>("Prefabs/TerminalTwoPlus");
            var terminal = prefab.AddComponent<CardPayment2plus1>();
            terminal.sprite = prefab.AddComponent<SpriteRenderer>();
            terminal.cardText = Make<Text>("CardText", prefab.transform);
            terminal.cardTextBg = Make<Image>("CardTextBg", prefab.transform);
            terminal.CardDublicat = Make<SpriteRenderer>("CardDublicat", prefab.transform);
            terminal.ok_anim = Make<Animation>("Ok", prefab.transform);
            var card = Go("Card", prefab.transform, "card");
            card.transform.localPosition = new Vector3(-3, 0, 0);
            card.AddComponent<BoxCollider2D>();
            card.AddComponent<Money1>();
            var slot = Go("Reader", prefab.transform, "terminal");
            slot.transform.localPosition = new Vector3(2, 0, 0);
            slot.AddComponent<BoxCollider2D>();
            Resources.Assets["Prefabs/TerminalTwoPlus"] = prefab;
        }

        // A controller that starts in idle and walks while the speed parameter is above 0.
        static void Walks<TWalk>(Character1 member, string walk, string speed) where TWalk : StateMachineBehaviour
        {
            // A source of null with no parameter is the entry state; the fourth argument false
            // makes the walk-to-idle transition fire when the speed condition no longer holds.
            var animator = member.Animator;
            animator.AddBehaviour<TWalk>(walk);
            animator.AddTransition(null, "idle");
            animator.AddTransition("idle", walk, speed);
            animator.AddTransition(walk, "idle", speed, false);
        }

        // Idle and talk states that go back and forth on IsTalking.
        static void Talks<TIdle, TTalk>(Animator animator) where TIdle : StateMachineBehaviour where TTalk : StateMachineBehaviour
        {
            // Passing the base StateMachineBehaviour as TIdle leaves the idle state without a
            // behaviour, as Peppa's controller uses it.
            if (typeof(TIdle) != typeof(StateMachineBehaviour)) animator.AddBehaviour<TIdle>("idle");
            animator.AddBehaviour<TTalk>("talk");
            animator.AddTransition(null, "idle");
            animator.AddTransition("idle", "talk", "IsTalking");
            animator.AddTransition("talk", "idle", "IsTalking", false);
        }

        /// <summary>
        /// Both terminal prefabs are built because the payment step picks one of them; the tests
        /// seed the random draw to choose which.
        /// </summary>
        void BuildMenuHall()
        {
            TerminalPrefab();
            CardTerminalPrefab();
            // The loading controller shares the SoundManager's object.
            Sounds().gameObject.AddComponent<LoadingNextLevelControlller1>();
            Make<TimeScaleHelper.TimeScaleHadnler1>("TimeScale");
            var camera = MainCamera().transform;
            var window = Make<SpriteRenderer>("Window");
            window.transform.position = new Vector3(2, 1, 0);
            var background = Go("Background").transform;
            room = Make<SpriteRenderer>("EnterRoom").transform;
            // Starts at half size; the PIN test expects it back at Vector3.one once the hall has
            // opened.
            room.localScale = new Vector3(0.5f, 0.5f, 1);
            Go("Plane").AddComponent<SmallPlane>();
            Go("left").AddComponent<BoxCollider2D>();
            Go("right").AddComponent<BoxCollider2D>();
            Go("Filters", null, "Filter");
            Go("plate");
            Go("screen");
            var rack = Go("rack");
            rack.transform.position = new Vector3(3, 0, 0);
            // The dog's controller: idle, talk on IsTalking, and the ticket from any state on its trigger.
            dog = Go("Dog", rack.transform);
            var dogAnimator = dog.AddComponent<Animator>();
            dog.AddComponent<Dog1>();
            dog.AddComponent<DogTalkController1>();
            Talks<DogIdleBehaviour1, DogTalkIdleBehaviour>(dogAnimator);
            dogAnimator.AddBehaviour<DogShowTicketBehaviour1>("ShowTicket");
            // With a parameter, a null source means any state, so the ShowTicket trigger
            // interrupts idle or talk.
            dogAnimator.AddTransition(null, "ShowTicket", "ShowTicket");
            Make<SpriteRenderer>("mouth 1");
            Go("Fon", null, "fonMenu");
            Go("clouds");
            map = Go("map");
            var bigMap = Go("BigMap");
            // The big map leaves any state for HideMap on its trigger and then passes on to
            // hidden.
            var mapAnimator = bigMap.AddComponent<Animator>();
            mapAnimator.AddBehaviour<MapHideBehaviour>("HideMap");
            mapAnimator.AddTransition(null, "HideMap", "HideMap");
            mapAnimator.AddTransition("HideMap", "hidden");
            bigMap.AddComponent<MapController1>();
            var canvas = Go("CanvasForPlays");
            playButton2 = Go("Play2+", canvas.transform);
            playButton5 = Go("Play5+", canvas.transform);
            var goToMenu = Go("GoToMenu");
            goToMenu.AddComponent<Image>();

            // Every object the menu controller uses is wired before the scene starts, so nothing
            // it reads at start-up is left unset.
            menu = Go("MenuController").AddComponent<MenuController1>();
            menu.AudioSource = menu.gameObject.AddComponent<AudioSource>();
            menu.Steps = menu.gameObject.AddComponent<AudioStepsCrutch>();
            menu.CanvasForPlays = canvas;
            menu.Play2_plus = playButton2;
            menu.Play4_plus = playButton5;
            menu.Camera = camera;
            menu.Window = window.transform;
            menu.Background = background;
            menu.EnterRoom = room;
            menu.Logo = Make<SpriteRenderer>("Logo");
            // The family's controllers in the hall: Peppa's run starts the others off, and the one who stops last
            // hands the talk to the dog. Peppa runs in from the left to the rack.
            var peppa = Character<Peppa1>("Peppa", "Peppa");
            // Starts at x = -4 facing right; the PIN test expects her past x = 1 and stopped short
            // of the rack at x = 3.
            peppa.FacingRight = true;
            peppa.transform.position = new Vector3(-4, 0, 0);
            Walks<PeppaWalkOutBehaviour1>(peppa, "spec_run", "JoySpeed");
            Talks<StateMachineBehaviour, PeppaTalkIdleBehaviour>(peppa.Animator);
            var george = Character<George1>("George", "George");
            Walks<GeorgeWalkOutBehaviour>(george, "spec_run", "JoySpeed");
            var mama = Character<HippoMama1>("HippoMama", "HippoMama");
            Walks<HyppoMamaWalkOutBehaviour>(mama, "walk", "Speed");
            var papa = Character<HippoPapa1>("HippoPapa", "HippoPapa");
            Walks<HyppoPapaWalkOutBehaviour>(papa, "walk", "Speed");
            // Set reaches private and inherited fields, which public assignment cannot.
            Set(menu, "Peppa", peppa);
            Set(menu, "George", george);
            Set(menu, "HippoMama", mama);
            Set(menu, "HippoPapa", papa);
            Set(menu, "goToMenu", goToMenu);
            // The play buttons call PlayButton_Click with their age group: 0 for 2+, 1 for 5+.
            playButton2.AddComponent<Button>().onClick.AddListener(() => menu.PlayButton_Click(0));
            playButton5.AddComponent<Button>().onClick.AddListener(() => menu.PlayButton_Click(1));
        }

        /// <summary>
        /// Each character's code minus '0' gives its digit, so "123" presses buttons 1, 2 and 3 in
        /// that order.
        /// </summary>
        static void PressPin(CardPayment terminal, string pin)
        {
            foreach (char digit in pin)
                terminal.TerminalButton(digit - '0');
        }

        [Fact]
        public void InTheMenuHallThePlayerPicksACountryPaysByPinAndTheTicketLeadsToTheMap()
        {
            Boot(Scenes.Menu, BuildMenuHall);
            // The first draw of PaymentInstrumentController picks the card terminal.
            int seed = 0;
            while (new System.Random(seed).Next(0, 2) != 0) seed++;
            // The smallest seed whose first System.Random draw in [0, 2) is 0 is found first;
            // seeding UnityEngine.Random with it is how the test makes the terminal choice come
            // out as 0.
            UnityEngine.Random.InitState(seed);

            // PlayButton_Click(1) selects the 5+ mode, so the two-plus flag must be false.
            Pointer.Click(playButton5);
            Assert.False(ChosenCountryAndGameModeContainer1.IsTwoPlusChosen);
            // Waits up to 30 s for the intro; GameObject.Find returns null for clouds that were
            // destroyed or made inactive.
            Assert.True(Engine.RunUntil(() => menu.GoToMenuComponent.activeSelf, 30f));
            Assert.Equal(Vector3.one, room.localScale);
            Assert.Null(GameObject.Find("clouds"));
            // Peppa runs in and stops at the ticket desk.
            var peppa = GameObject.Find("Peppa").transform;
            // Once Peppa passes x = 1 she is given 0.5 s more, then her position must stay the
            // same over a further second, which shows she has stopped.
            Assert.True(Engine.RunUntil(() => peppa.position.x > 1f, 5f));
            Engine.Run(0.5f);
            float stop = peppa.position.x;
            Engine.Run(1f);
            Assert.Equal(stop, peppa.position.x);
            Assert.True(stop < 3f);

            // The family stops one after the other and the dog offers the tickets; its talk ends by tapping the
            // little map for the family: the big map opens.
            Assert.True(Engine.RunUntil(() => MapController1.Instanse.gameObject.activeSelf, 30f));
            Assert.Equal("hp-2", Voice());
            MapController1.Instanse.OnClick("Mexico");
            Assert.Equal("Mexico", ChosenCountryAndGameModeContainer1.ChosenCountry);
            // The chosen country's index is read back through the container, 5 for Mexico here,
            // and the card rather than money is the way to pay.
            Assert.Equal(5, ChosenCountryAndGameModeContainer1.GetIndexNumberOfChosenCountry());
            Assert.False(TypeOfPaimentContainer.IsMoneyChosen());

            // Peppa says how they pay and the dog asks for the fare: the terminal shows and the hall's people and
            // objects hide.
            Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectOfType<CardPayment>() != null, 30f));
            Engine.Frame();
            var terminal = UnityEngine.Object.FindObjectOfType<CardPayment>();
            Assert.False(GameObject.Find("plate"));
            Assert.False(dog.activeSelf);
            // The wrong PIN always differs from the real one: when the table shows "123" the test
            // enters "124", otherwise "123".
            string pin = terminal.pinOnTableText.text;
            string wrong = pin == "123" ? "124" : "123";
            PressPin(terminal, wrong);
            Assert.Equal("error", terminal.cardText.text);
            // 2.1 s is just past the 2 s after which the error text is expected to have cleared.
            Engine.Run(2.1f);
            Assert.Equal(string.Empty, terminal.cardText.text);
            PressPin(terminal, pin);
            Assert.Equal(pin, terminal.cardText.text);
            Engine.Run(2.1f);
            // A destroyed Unity object converts to false, so this checks the terminal is gone
            // after a correct PIN.
            Assert.False(terminal);
            Assert.Equal("csh-6", Voice());
            Assert.True(GameObject.Find("plate"));

            // The dog comes back and shows the ticket: the progress rises and the map of levels loads.
            Assert.True(dog.activeSelf);
            Assert.True(Reached(loader, Scenes.Map));
            // One completed game is recorded in PlayerPrefs by the time the map of levels is
            // reached.
            Assert.Equal(1, PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE));
        }

        [Fact]
        public void TheTwoPlusTicketIsPaidByDraggingTheCardToTheTerminalBeforeOk()
        {
            // The same seed search as the PIN test fixes the terminal draw.
            Boot(Scenes.Menu, BuildMenuHall);
            int seed = 0;
            while (new System.Random(seed).Next(0, 2) != 0) seed++;
            UnityEngine.Random.InitState(seed);
            Pointer.Click(playButton2);
            // PlayButton_Click(0) selects the 2+ mode.
            Assert.True(ChosenCountryAndGameModeContainer1.IsTwoPlusChosen);
            Assert.True(Engine.RunUntil(() => menu.GoToMenuComponent.activeSelf, 30f));
            Assert.True(Engine.RunUntil(() => MapController1.Instanse.gameObject.activeSelf, 30f));
            MapController1.Instanse.OnClick("Hawaii");
            Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectOfType<CardPayment2plus1>() != null, 30f));
            var terminal = UnityEngine.Object.FindObjectOfType<CardPayment2plus1>();

            // OK before the card is refused.
            terminal.OkButton();
            // An OK with no card dragged onto the reader leaves the text empty.
            Assert.Equal(string.Empty, terminal.cardText.text);
            // Dragging uses world positions turned into screen points, one frame for the press,
            // one for the move and one for the release.
            PressAndRelease(GameObject.Find("Card").transform.position, GameObject.Find("Reader").transform.position);
            Assert.Equal("35$", terminal.cardText.text);
            terminal.OkButton();
            Assert.Equal("OK", terminal.cardText.text);
            // 3.2 s lets the OK animation end and the terminal be destroyed.
            Engine.Run(3.2f);
            Assert.False(terminal);
            Assert.Equal("csh-6", Voice());
        }

        // ---- the main menu and the settings ----

        [Fact]
        public void TheMainMenuIntroRunsTheFamilyToTheirPlacesAndThenPlaysTheMenuAnimation()
        {
            // The builder fills these locals when the scene loads, after Boot has been called, so
            // they are read only once Boot returns.
            Animator canvas = null;
            MainMenu intro = null;
            Boot(Scenes.MainMenu, () =>
            {
                // All four members start at x = -8 and their waypoints stand at x = 1 to 4 on y =
                // -1.
                foreach (var (name, point, x) in new[] { ("Pepa", "PepaWayPoint", 1f), ("George", "GeorgeWayPoint", 2f), ("Hippo_papa", "PapaWayPoint", 3f), ("Hippo_mama", "MamaWayPoint", 4f) })
                {
                    var member = Go(name);
                    member.transform.position = new Vector3(-8, 0, 0);
                    member.AddComponent<Animator>();
                    member.AddComponent<PlayerController>();
                    Go(point).transform.position = new Vector3(x, -1, 0);
                }
                canvas = Go("Canvas").AddComponent<Animator>();
                intro = Go("MainMenu").AddComponent<MainMenu>();
                // The intro object starts at y = 5 and moves at speed 2; the test expects it at y
                // = 0 once the menu animation plays.
                intro.transform.position = new Vector3(0, 5, -10);
                intro.speed = 2f;
                intro.canvas = canvas.gameObject;
                Go("MainMenuController").AddComponent<MainMenuController>();
            });

            Engine.Run(1f);
            // After one second the intro is still running, so the canvas has not yet entered the
            // menu animation.
            Assert.False(canvas.GetCurrentAnimatorStateInfo(0).IsName("MenuAnimationNew"));
            Assert.True(Engine.RunUntil(() => canvas.GetCurrentAnimatorStateInfo(0).IsName("MenuAnimationNew"), 10f));
            Assert.True(intro.transform.position == new Vector3(0, 0, -10));
            Assert.True(GameObject.Find("Pepa").transform.position == new Vector3(1, -1, 0));
            // Pepa ends exactly on her waypoint, and her RunSpeed parameter reads 0.6 there.
            Assert.Equal(0.6f, GameObject.Find("Pepa").GetComponent<Animator>().GetFloat("RunSpeed"));
        }

        [Fact]
        public void TheSettingsSwitchSoundMusicAndLanguageAndTheLabelsReadTheStringsTable()
        {
            OnClickSoundPrefs sound = null;
            OnClickMusicPrefs music = null;
            OnClickLanguageIcon english = null;
            Image[] marks = null;
            GameObject label = null;
            // The Menu builder is registered before booting into MainMenu and only runs later,
            // when the test switches to Menu.
            Engine.SceneBuilders[Scenes.Menu.ToString()] = () =>
            {
                Sounds();
                sound = Go("Sound").AddComponent<OnClickSoundPrefs>();
                music = Go("Music").AddComponent<OnClickMusicPrefs>();
                foreach (AOnClickPreferense1 button in new AOnClickPreferense1[] { sound, music })
                {
                    button.gameObject.AddComponent<Animator>();
                    Set(button, "image", Make<Image>("CrossOut", button.transform));
                }
                marks = new[] { Make<Image>("RussianMark"), Make<Image>("EnglishMark") };
                var container = Go("Checkmarks").AddComponent<CheckmarkContainer>();
                Set(container, "images", marks);
                var icon = Go("English");
                // Kept inactive while its fields are set, so the component's start-up code, which
                // Unity defers on an inactive object, runs with language, image, index and
                // container already in place.
                icon.SetActive(false);
                english = icon.AddComponent<OnClickLanguageIcon>();
                Set(english, "language", Languages.Language.English);
                Set(english, "image", marks[1]);
                Set(english, "index", 1);
                Set(english, "checkmarkContainer", container);
                icon.SetActive(true);
                label = Go("PlayLabel");
                label.AddComponent<Text>();
                label.AddComponent<LanguageText>().alias = LanguageText.AliasNames.play_btn;
            };
            // The main menu starts the music; its labels come in the first start's language, Russian.
            Boot(Scenes.MainMenu, () =>
            {
                Go("MainMenuController").AddComponent<MainMenuController>();
                Go("PlayLabel").AddComponent<Text>().gameObject.AddComponent<LanguageText>().alias = LanguageText.AliasNames.play_btn;
            });
            // The first start's language is Russian, so the label shows the Russian strings table
            // entry for play_btn.
            Assert.Equal("Играть", GameObject.Find("PlayLabel").GetComponent<Text>().text);
            var backMusic = GameObject.Find("AudioController").GetComponent<AudioSource>();
            Assert.True(backMusic.isPlaying && backMusic.volume > 0f);
            loader.SwitchToScene(Scenes.Menu);
            Assert.True(Reached(loader, Scenes.Menu));
            Assert.Equal("Играть", label.GetComponent<Text>().text);
            // English is not the current language, so its checkmark starts off.
            Assert.False(marks[1].enabled);

            // The first click turns sound off, stores 0 and shows the cross; music is then muted
            // the same way, and a second click on sound turns it back on.
            Pointer.Click(sound.gameObject);
            Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
            Assert.False(SoundManager.Instanse.IsCanPlaySound);
            Assert.True(GameObject.Find("CrossOut").GetComponent<Image>().enabled);
            Pointer.Click(music.gameObject);
            Assert.Equal(0, PlayerPrefs.GetInt("Music"));
            Assert.False(SoundManager.Instanse.IsCanMusicPlay);
            Assert.Equal(0f, backMusic.volume);
            Pointer.Click(sound.gameObject);
            Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
            Assert.True(SoundManager.Instanse.IsCanPlaySound);

            Pointer.Click(english.gameObject);
            // The language is stored as the SystemLanguage value, not as the game's own Languages
            // enum.
            Assert.Equal((int)SystemLanguage.English, PlayerPrefs.GetInt("Language"));
            Assert.Equal(Languages.Language.English, PlayerSettings.Instance.GetLanguage());
            Assert.Equal(SystemLanguage.English, SoundManager.Instanse.CurrentLanguage);
            Assert.True(marks[1].enabled);
            Assert.False(marks[0].enabled);
            // Turning the label off and on again makes LanguageText read its alias anew; only then
            // does it show the English text.
            label.SetActive(false);
            label.SetActive(true);
            Assert.Equal("Play", label.GetComponent<Text>().text);
        }

        // ---- passport control, the point of destination and the pause menu ----

        GameObject slot, passports;
        /// <summary>
        /// Set by BuildPassportControl and read by the passport tests.
        /// </summary>
        CanvasController1 passportCanvas;

        static GameObject Ui(string name, Transform parent = null, string tag = null)
        {
            // Built with a RectTransform, as UI objects need one for layout and raycasting.
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            return go;
        }

        // A member as its animator controller holds it: the walk state, entered first (and left at once: the exit
        // AWalkOutStrategy1 passes over), carries the walk-out behaviour and follows the speed parameter; the
        // passport is handed over and taken back on its triggers.
        static void Member<T, TWalk, TGive, TTake>(string name, float x, string walk = "walk", string speed = "Speed")
            where T : Character1 where TWalk : StateMachineBehaviour where TGive : StateMachineBehaviour where TTake : StateMachineBehaviour
        {
            var member = Character<T>(name, name);
            member.FacingRight = true;
            member.transform.position = new Vector3(x, 0, 0);
            var animator = member.Animator;
            animator.AddBehaviour<TWalk>(walk);
            animator.AddBehaviour<TGive>("give");
            animator.AddBehaviour<TTake>("take");
            // The walk state is entered first; the controller then leaves it for idle whenever the
            // speed condition is false and returns while it holds.
            animator.AddTransition(null, walk);
            animator.AddTransition(walk, "idle", speed, false);
            animator.AddTransition("idle", walk, speed);
            // The give and take triggers work from any state and both return to idle.
            animator.AddTransition(null, "give", "GivePassport");
            animator.AddTransition("give", "idle");
            animator.AddTransition(null, "take", "TakePassport");
            animator.AddTransition("take", "idle");
        }

        // Five-plus passport control with the passports to drag to the table.
        void BuildPassportControl()
        {
            Sounds();
            Make<TimeScaleHelper.TimeScaleHadnler1>("TimeScale");
            Ui("Canvas", null, "Canvas_").AddComponent<GraphicRaycaster>();
            // The table object is also kept in passports so tests can check whether it is shown.
            var table = passports = Ui("PassportDragToTable", null, "passportCommon");
            slot = Ui("Slot", table.transform);
            slot.AddComponent<SlotToPutPassport1>();
            // One draggable passport per member, named so tests can find each one by its owner.
            foreach (var owner in new[] { "HippoMama", "George", "Peppa", "HippoPapa" })
            {
                var passport = Ui("Passport-" + owner, table.transform);
                passport.AddComponent<CanvasGroup>();
                passport.AddComponent<DraggableCommonPaspFivePlus1>();
            }
            Ui("PassportDragToTableTwoPlus", null, "passportTwoPlus");
            Ui("StampFivePlus", null, "stampPasportFivePlus");
            Ui("StampTwoPlus", null, "stampPasportTwoPlus");
            Ui("Table", null, "tableCanvas");
            // The desk is at x = 0. PassportControlController1 sends the whole family off within 3 s and each one
            // stops at the desk, so they stand far enough apart to reach it one after the other.
            Member<HippoMama1, HyppoMamaWalkOutBehaviour, HyppoMamaGivePassport, HyppoMamaTakePassportBackBahaviour>("HippoMama", -3f);
            Member<George1, GeorgeWalkOutBehaviour, GeorgeGivePassportBehaviour, GeorgeTakePassportBackBehaviour>("George", -25f, "spec_run", "JoySpeed");
            Member<Peppa1, PeppaWalkOutBehaviour1, PeppaGivePassportBehaviour, PeppaTakePassportBehaviour>("Peppa", -50f, "spec_run", "JoySpeed");
            Member<HippoPapa1, HyppoPapaWalkOutBehaviour, PappaGivePassportBehaviour, PappaTakePassportBehaviour>("HippoPapa", -75f);
            var giraffe = Character<Giraffe1>("Giraffe", "Giraffe").Animator;
            giraffe.AddBehaviour<GiraffeTalkIdleBehaviour>("talk");
            giraffe.AddBehaviour<GirafeStampBehaviour>("stamp");
            giraffe.AddTransition(null, "idle");
            giraffe.AddTransition("idle", "talk", "IsTalking");
            giraffe.AddTransition("talk", "idle", "IsTalking", false);
            giraffe.AddTransition("idle", "stamp", "StampPassport");
            giraffe.AddTransition("stamp", "idle");
            var controller = Go("PassportControl");
            passportCanvas = controller.AddComponent<CanvasController1>();
            // A private field is filled through Set, as for the menu hall.
            Set(passportCanvas, "goToMenu", Go("GoToMenu"));
            controller.AddComponent<PassportControlController1>();
        }

        [Fact]
        public void AtPassportControlEachMemberAtTheDeskIsStampedInTurnAndPapaWalksOnToTheMenu()
        {
            // false selects the five-plus mode, whose passport game this scene builds.
            ChosenCountryAndGameModeContainer1.SetGameMode(false);
            // CanvasController1 draws the passports-to-the-table game.
            int seed = 0;
            while (new System.Random(seed).Next(0, 2) != 0) seed++;
            // The seed is set inside the builder, so it takes effect when the scene loads rather
            // than at boot.
            Boot(Scenes.PassportControl, () => { UnityEngine.Random.InitState(seed); BuildPassportControl(); });
            var raycaster = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
            // The passport table is hidden at first, and the five-plus stamp object cannot be
            // found.
            Assert.False(passports.activeSelf);
            Assert.Null(GameObject.Find("StampFivePlus"));

            // Mama comes to the desk first and is asked for her passport; George's is refused.
            Assert.True(Engine.RunUntil(() => passports.activeSelf && Voice() == null, 10f));
            // Mama is at the desk, so George's passport is refused with its own line.
            Pointer.Drag(GameObject.Find("Passport-George"), slot);
            Assert.Equal("gf-3", Voice());

            // Each member in turn walks up to the desk and is asked for the passport, which the giraffe stamps
            // and the member takes back.
            foreach (var member in new[] { "HippoMama", "George", "Peppa", "HippoPapa" })
            {
                // Each member must stand within 0 to 0.1 of the desk before the drag, and the
                // stamping line must follow within 5 s.
                Assert.True(Engine.RunUntil(() => raycaster.enabled && Voice() == null, 30f));
                Assert.InRange(GameObject.Find(member).transform.position.x, 0f, 0.1f);
                Pointer.Drag(GameObject.Find("Passport-" + member), slot);
                Assert.True(Engine.RunUntil(() => Voice() == "gf-4", 5f));
            }
            // Papa, the last, walks on past the desk: the scene hands on to the menu.
            Assert.True(Reached(loader, Scenes.Menu));
        }

        [Fact]
        public void ThePointOfDestinationShowsTheChosenCountryWithItsLineAndFireworks()
        {
            // The country is set before boot, so the scene shows Hawaii's picture from its first
            // frame.
            ChosenCountryAndGameModeContainer1.SetCountry("Hawaii");
            SpriteRenderer picture = null;
            GameObject fireworks = null;
            // The line lasts 5 s (the first start's voices are the Russian ones).
            Resources.Assets["RUS/PointOfDestination/hp-18"] = AudioClip.Create("hp-18", 5 * 44100, 1, 44100, false);
            Boot(Scenes.PointOfDestination, () =>
            {
                Sounds();
                picture = Go("Country", null, "countryImage").AddComponent<SpriteRenderer>();
                fireworks = Go("Fireworks", null, "lastEffects");
                Go("PointOfDestination").AddComponent<PointOfDestinationController1>();
            });
            Assert.Equal("BigHawaii", picture.sprite.name);
            Assert.Equal("hp-18", Voice());
            Assert.False(fireworks.activeSelf);

            // Once the line has been said, the scene starts the fireworks.
            Assert.True(Engine.RunUntil(() => fireworks.activeSelf, 15f));
            Assert.Null(Voice());
            Assert.Equal("fireworks2", SoundManager.Instanse.SoundPlayer.clip.name);
        }

        [Fact]
        public void ThePauseMenuStopsTimeAndSoundsMutesAndGoesBackToTheMenu()
        {
            GameObject menuButton = null;
            ButtonMenu.PanelMenuHandler1 panel = null;
            Image soundCross = null;
            // The same five-plus passport scene is used, with a pause panel added.
            ChosenCountryAndGameModeContainer1.SetGameMode(false);
            Boot(Scenes.PassportControl, () =>
            {
                BuildPassportControl();
                var buttons = Ui("PanelWithButtons");
                menuButton = Ui("MenuButton");
                var button = menuButton.AddComponent<Button>();
                var pause = menuButton.AddComponent<ButtonMenu.ClickOnMenu>();
                Set(pause, "panelWithButtons", buttons.GetComponent<RectTransform>());
                button.onClick.AddListener(pause.ClickOnMenuButton);
                panel = buttons.AddComponent<ButtonMenu.PanelMenuHandler1>();
                soundCross = Make<Image>("SoundCross", buttons.transform);
                Set(panel, "crossOutSound", soundCross);
                Set(panel, "crossOutNote", Make<Image>("NoteCross", buttons.transform));
            });
            // Starts a sound so the test can see that pausing silences it and resuming brings a
            // voice back.
            SoundManager.Instanse.Play("GoThroughPassportControl");

            Pointer.Click(menuButton);
            // After 0.6 s the panel has slid into place, time is stopped and no voice plays.
            Engine.Run(0.6f);
            Assert.Equal(0f, Time.timeScale);
            Assert.Null(Voice());
            Assert.Equal(new Vector2(1.75f, -213.1f), GameObject.Find("PanelWithButtons").GetComponent<RectTransform>().anchoredPosition);

            // The panel's sound button stores 0 and shows its cross, as the settings menu does.
            panel.ClickOnSoundButton();
            Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
            Assert.True(soundCross.enabled);

            // A second click resumes: time runs at 1 again and a voice plays.
            Pointer.Click(menuButton);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("gf-1", Voice());

            // Leaving through the panel loads the menu scene.
            panel.GoToMenuClick();
            Assert.True(Reached(loader, Scenes.Menu));
        }
    }
}
