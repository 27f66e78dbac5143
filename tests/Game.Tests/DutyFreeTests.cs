/*
 * Runs the duty-free scenes end to end by mapping each scene name to a builder that creates that
 * scene's objects and writes their private fields by name. A loader started from an init scene
 * then moves between these scenes on its own. Start puts the first visit's parameters into the
 * shared parameter store and finds the voice channel. RunUntil advances frames while recording
 * each voice clip as it starts, and OnLoaded records each scene that loads. The tests assert on
 * those two lists, on the parameters the scenes save back, and on the state of the payment
 * components that Pay completes.
 */
using System.Collections.Generic;
using System.Linq;
using Pointer = UnityEngine.Pointer;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.Character;
using AirportNew.ContainersOfSendParametersBetweenScenes;
using AirportNew.DutyFreeCharacterBoughtItem;
using AirportNew.DutyFreeGoToShop;
using AirportNew.DutyFreeMiniGame;
using AirportNew.DutyFreeMiniGamesWithPayment;
using AirportNew.GamesInsidePlane.SecurityMeasures;
using AirportNew.InitializerOnInit;
using AirportNew.NonInteractiveEntities;
using AirportNew.ParametersBetweenScenesManager;
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests
{
    using CardPayment = AirportNew.DutyFreeMiniGamesWithPayment.CardPayment;

    // The duty-free games: the shop walk-in, the souvenir game, the pay scenes and the family leaving with the
    // bought items, each scene built from the project's classes and joined by the scene loader.
    public class DutyFreeTests : GameTest
    {
        /// <summary>
        /// Scene names in load order, appended by OnLoaded; tests read the last entry to learn
        /// where the loader has got to.
        /// </summary>
        readonly List<string> loaded = new List<string>();
        /// <summary>
        /// Clip names heard on the voice channel, one entry per start of playback, in order.
        /// </summary>
        readonly List<string> voices = new List<string>();
        AudioSource voice;
        /// <summary>
        /// Whether the voice was playing at the previous check, so a clip that plays for many
        /// frames is recorded once rather than on every frame.
        /// </summary>
        bool voicePlayed;

        public DutyFreeTests()
        {
            // Adding ProjectInstaller to the ProjectContext resource is what lets Saved resolve
            // the parameter manager from the project container.
            Resources.Load<GameObject>("ProjectContext").AddComponent<ProjectInstaller>();
            // Subscribed before any scene loads, so the init scene and every later one land in
            // loaded.
            SceneManager.sceneLoaded += OnLoaded;
            // Each key must equal the scene name the loader asks for, because that same name is
            // what OnLoaded records and the tests compare against, e.g.
            // "DutyFreePayCardMiniGameTwoPlus".
            Engine.SceneBuilders["DutyFree"] = BuildShop;
            Engine.SceneBuilders["DutyFreeMiniGame"] = BuildSouvenirGame;
            Engine.SceneBuilders["DutyFreePayCardMiniGameFivePlus"] = BuildCardPay;
            Engine.SceneBuilders["DutyFreePayCardMiniGameTwoPlus"] = BuildCardPayTwoPlus;
            Engine.SceneBuilders["DutyFreePayMoneyMiniGameFivePlus"] = BuildMoneyPay;
            Engine.SceneBuilders["DutyFreePayMoneyMiniGameTwoPlus"] = BuildMoneyPayTwoPlus;
            Engine.SceneBuilders["DutyFreeCharacterBoughtItem"] = BuildBoughtItem;
        }

        void OnLoaded(Scene scene, LoadSceneMode mode) => loaded.Add(scene.name);

        public override void Dispose()
        {
            // SceneManager.sceneLoaded is static, so without this the handler would keep this
            // instance alive and go on adding to its list during later tests.
            SceneManager.sceneLoaded -= OnLoaded;
            base.Dispose();
        }


        /// <summary>
        /// Resolved again on each read; one manager object carries parameters between scenes, so
        /// tests write the first visit through it and read back what each scene stored.
        /// </summary>
        static IParametersBetweenScenesManager Saved => ProjectContext.Instance.Container.Resolve<IParametersBetweenScenesManager>();

        // InitScene: the ad manager, the scene loader that starts the given scene, and a camera kept across scenes.
        void Start(Scenes first, AContainerOfParams stored)
        {
            // Stored before the loader starts, so the first scene finds the visit it should show.
            Saved.SerializeInMemory(stored);
            using (Engine.BuildScene())
            {
                StartLoader(first);
                Object.DontDestroyOnLoad(MainCamera());
            }
            // Index 1 takes the second AudioSource on the sound manager, the one treated here as
            // the voice; the object exists only once the init scene above is built.
            voice = GameObject.Find("LevelSoundManager").GetComponents<AudioSource>()[1];
        }

        // Runs frames and notes each voice line the game asks the sound manager for.
        bool RunUntil(System.Func<bool> done, float seconds = 60f) => Engine.RunUntil(() =>
        {
            // A clip is recorded when playback newly starts, or when a different clip than the
            // last one recorded is playing. For example, "hp-40" followed straight by "csh-8"
            // records both. Last() is reached only when voicePlayed is true, and that means an
            // entry was already added, so it never runs on an empty list.
            if (voice.isPlaying && (!voicePlayed || voice.clip.name != voices.Last())) voices.Add(voice.clip.name);
            voicePlayed = voice.isPlaying;
            return done();
        }, seconds);

        /// <summary>
        /// Requires both that the scene is the latest loaded and that the loader has finished, so
        /// the new scene's objects exist before the test touches them.
        /// </summary>
        bool RunUntilLoaded(string scene) => RunUntil(() => loaded.LastOrDefault() == scene && !SceneLoader.Instance.IsLoadingLevel());

        /// <summary>
        /// The Animator is added before the character component so it is already present when that
        /// component starts; personType defaults to Peppa.
        /// </summary>
        static T Character<T>(string name, Passanger type = Passanger.Peppa) where T : ACharacter
        {
            var go = new GameObject(name);
            go.AddComponent<Animator>();
            var character = go.AddComponent<T>();
            character.personType = type;
            return character;
        }

        /// <summary>
        /// The order is relied on: BuildShop takes family[3] as Peppa.
        /// </summary>
        static List<ACharacter> Family() => new List<ACharacter>
        {
            Character<HippoMama>("Mama", Passanger.Mama), Character<HippoPapa>("Papa", Passanger.Papa),
            Character<George>("George", Passanger.George), Character<Peppa>("Peppa"),
        };

        /// <summary>
        /// Builds the walk-in shop. Set writes private serialized fields by name, so each string
        /// must match a field of the target class. The installer receives the characters, dialogs,
        /// transition and cloud controllers. There is one passer, no expectants and three cloud
        /// transforms.
        /// </summary>
        void BuildShop()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var family = Family();
            var characters = new GameObject("Characters").AddComponent<CharactersController>();
            Set(characters, "_familyCharacters", family);
            Set(characters, "_passers", new List<ACharacter> { Character<Passer>("Fox") });
            Set(characters, "_expectants", new List<ACharacter>());
            var dialogs = new GameObject("Dialogs").AddComponent<DutyFreeDialogController>();
            // family[3] is the Peppa built by Family(), so the dialog controller's Peppa adjuster
            // sits on her own object.
            dialogs.PeppaAdjuster = family[3].gameObject.AddComponent<EyesAdjuster>();
            var clouds = new GameObject("Clouds").AddComponent<CloudController>();
            Set(clouds, "_listOfClouds", Enumerable.Range(0, 3).Select(i => new GameObject("Cloud").transform).ToList());
            var level = new GameObject("Level").AddComponent<DutyFreeLevelController>();
            level.Steps = level.gameObject.AddComponent<AudioStepsCrutch>();
            level.LaughSource = level.gameObject.AddComponent<AudioSource>();
            // Two one-second mono clips (44100 samples at 44100 Hz) give the laugh source real
            // clips to choose between.
            level.LaughClips = new[] { AudioClip.Create("laugh-1", 44100, 1, 44100, false), AudioClip.Create("laugh-2", 44100, 1, 44100, false) };
            var installer = new GameObject("Installer").AddComponent<DutyFreeInstaller>();
            Set(installer, "_characterObjectController", characters);
            Set(installer, "_dialogController", dialogs);
            Set(installer, "_transitionToMiniGameController", new GameObject("Transition").AddComponent<TransitionToMiniGameController>());
            Set(installer, "_cloudController", clouds);
        }

        // Each family member's souvenirs, and the shelf of 13 places.
        static Sprite Item(string name) => Resources.Load<Sprite>("Items/" + name);

        /// <summary>
        /// Builds the souvenir game, where the family comes from prefabs loaded from Resources; the
        /// test later finds them as "Mama(Clone)" and "Peppa(Clone)". The item controller gets each
        /// person's souvenirs, twelve filler sprites and the shelf renderers, and the installer is
        /// given each controller by field name.
        /// </summary>
        void BuildSouvenirGame()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var puma = Character<PummaSeller>("Puma");
            puma.gameObject.AddComponent<EyesAdjuster>();
            var characters = new GameObject("Characters").AddComponent<DutyFreeMiniGameCharacterController>();
            characters.Steps = characters.gameObject.AddComponent<AudioSource>();
            Set(characters, "_pummaSeller", puma);
            var types = new (string name, System.Type type, Passanger person)[]
            {
                ("Mama", typeof(HippoMama), Passanger.Mama), ("Papa", typeof(HippoPapa), Passanger.Papa),
                ("George", typeof(George), Passanger.George), ("Peppa", typeof(Peppa), Passanger.Peppa),
            };
            Set(characters, "_prefabsOrFamily", types.Select(t =>
            {
                var prefab = Resources.Load<GameObject>("Prefabs/Family/" + t.name);
                // The check keeps a second build in the same run from adding the same components
                // again to a prefab that already has them.
                if (prefab.GetComponent<ACharacter>() == null)
                {
                    prefab.AddComponent<Animator>();
                    prefab.AddComponent<EyesAdjuster>();
                    var character = (ACharacter)prefab.AddComponent(t.type);
                    character.personType = t.person;
                    character.paket = prefab.AddComponent<SpriteRenderer>();
                }
                return prefab;
            }).ToList());
            var items = new GameObject("Items").AddComponent<DutyFreeMiniGameItemController>();
            // Each entry pairs a family value with two souvenirs; Peppa's visit expects the wanted
            // item to be "doll" or "ball" from this list.
            Set(items, "_personData", new List<PersonData>
            {
                new PersonData { type = FamilyEnum.HIPPO_MAMA, itemForPerson = new List<Sprite> { Item("perfume"), Item("scarf") } },
                new PersonData { type = FamilyEnum.HIPPO_PAPA, itemForPerson = new List<Sprite> { Item("watch"), Item("tie") } },
                new PersonData { type = FamilyEnum.GEORGE, itemForPerson = new List<Sprite> { Item("dino"), Item("car") } },
                new PersonData { type = FamilyEnum.PEPPA, itemForPerson = new List<Sprite> { Item("doll"), Item("ball") } },
            });
            // Twelve filler sprites, souvenir-1 to souvenir-12.
            Set(items, "_listOfSprites", Enumerable.Range(1, 12).Select(i => Item("souvenir-" + i)).ToList());
            // Thirteen renderers, one more than the fillers, spaced one unit apart: i = 0 lands at
            // x = -6 and i = 12 at x = 6.
            Set(items, "_listOfSpriteRenderers", Enumerable.Range(0, 13).Select(i =>
            {
                var shelf = new GameObject("Shelf" + i).AddComponent<SpriteRenderer>();
                shelf.transform.position = new Vector3(i - 6, 0, 0);
                return shelf;
            }).ToList());
            var level = new GameObject("Level").AddComponent<DutyFreeMiniGameLevelController>();
            level.Shop = new GameObject("Shop").transform;
            level.TableItems = new GameObject("TableItems").transform;
            var installer = new GameObject("Installer").AddComponent<DutyFreeMiniGameInstaller>();
            Set(installer, "_characterObjectController", characters);
            Set(installer, "_dialogController", new GameObject("Dialogs").AddComponent<DutyFreeMiniGameDialogController>());
            Set(installer, "_itemController", items);
            Set(installer, "_tapController", new GameObject("Tap").AddComponent<DutyFreeTapMiniGameController>());
            Set(installer, "_loadController", new GameObject("Load").AddComponent<DutyFreeMiniGameLoadController>());
            Set(installer, "_promptController", new GameObject("Prompts").AddComponent<DutyFreeMiniGamePromptsController>());
        }

        static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

        /// <summary>
        /// The PIN text on the table is the value Pay reads and types into the terminal; the
        /// payment controller takes the card as its payment instrument.
        /// </summary>
        void BuildCardPay()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var card = new GameObject("Terminal").AddComponent<CardPayment>();
            card.cardText = Ui<Text>("CardText");
            card.cardTextBg = Ui<Image>("CardTextBg");
            card.pinOnTableText = Ui<Text>("Pin");
            Set(new GameObject("Payment").AddComponent<DutyFreeMiniGamesWithPaymentController>(), "_paymentInstrument", card);
        }

        /// <summary>
        /// Tagged "money" at y = -3 with a half-unit collider, so a press at the coin's own
        /// position hits it; Pay reads moneyValue to make change.
        /// </summary>
        static Money1 Coin(int value, float x)
        {
            var coin = new GameObject("Coin" + value) { tag = "money" };
            coin.transform.position = new Vector3(x, -3, 0);
            coin.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            var money = coin.AddComponent<Money1>();
            money.moneyValue = value;
            return money;
        }

        /// <summary>
        /// The table at (0, 2) with a 4 by 2 collider covers x from -2 to 2 and y from 1 to 3.
        /// Dropping a coin inside it counts as paying it; the six coins add up to 21.
        /// </summary>
        void BuildMoneyPay()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var table = new GameObject("Table") { tag = "money_table" };
            table.transform.position = new Vector3(0, 2, 0);
            table.AddComponent<BoxCollider2D>().size = new Vector2(4, 2);
            int x = -4;
            // x++ places the coins one unit apart: 10 at -4, 5 at -3, the twos at -2 and -1, and
            // the ones at 0 and 1.
            foreach (int value in new[] { 10, 5, 2, 2, 1, 1 }) Coin(value, x++);
            var money = new GameObject("Money").AddComponent<MoneyPayment>();
            money.moneyText = Ui<Text>("MoneyText");
            money.MoneyTextPanel = Ui<Image>("MoneyTextPanel");
            Set(new GameObject("Payment").AddComponent<DutyFreeMiniGamesWithPaymentController>(), "_paymentInstrument", money);
        }

        /// <summary>
        /// Builds the 2+ card scene. The card is made with Coin only to get a collider at x = -3,
        /// then retagged "card". The terminal's 2 by 2 collider at (3, 0) is where Pay drops it.
        /// </summary>
        void BuildCardPayTwoPlus()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var terminal = new GameObject("Terminal") { tag = "terminal" };
            terminal.transform.position = new Vector3(3, 0, 0);
            terminal.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            var card = Coin(0, -3);
            card.gameObject.tag = "card";
            var payment = new GameObject("CardPayment").AddComponent<CardPayment2plus>();
            payment.cardText = Ui<Text>("CardText");
            payment.cardTextBg = Ui<Image>("CardTextBg");
            payment.ok_anim = payment.gameObject.AddComponent<Animation>();
            Set(new GameObject("Payment").AddComponent<DutyFreeMiniGamesWithPaymentController>(), "_paymentInstrument", payment);
        }

        // The coins that make up any change are laid out hidden, each with a shadow and a place named by its value.
        void BuildMoneyPayTwoPlus()
        {
            // Builds the 2+ money scene, whose Coins and Shadows arrays are filled below.
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var money = new GameObject("Money").AddComponent<MoneyPayment2plus>();
            money.moneyText = Ui<Text>("MoneyText");
            money.MoneyTextPanel = Ui<Image>("MoneyTextPanel");
            int x = -4;
            GameObject[] Coins(int value, int count) => Enumerable.Range(0, count).Select(i =>
            {
                // A marker named by the value sits at y = 3 directly above each hidden coin; x is
                // shared across all Coins calls, so 10 is at -4, 5 at -3, the twos at -2 and -1,
                // and the one at 0.
                new GameObject(value.ToString()).transform.position = new Vector3(x, 3, 0);
                var coin = Coin(value, x++).gameObject;
                coin.SetActive(false);
                return coin;
            }).ToArray();
            GameObject[] Shadows(int count) => Enumerable.Range(0, count).Select(i => new GameObject("Shadow")).ToArray();
            // One ten, one five, two twos and one one, each paired with a shadow array of the same
            // length.
            money.ten = Coins(10, 1); money.five = Coins(5, 1); money.two = Coins(2, 2); money.one = Coins(1, 1);
            money.ten_shadow = Shadows(1); money.five_shadow = Shadows(1); money.two_shadow = Shadows(2); money.one_shadow = Shadows(1);
            Set(new GameObject("Payment").AddComponent<DutyFreeMiniGamesWithPaymentController>(), "_paymentInstrument", money);
        }

        /// <summary>
        /// Takes the last space-separated word of the money text as an integer, so "... 7" gives 7.
        /// Text ending in a non-number throws FormatException.
        /// </summary>
        static int Change(AirportNew.DutyFreeMiniGamesWithPayment.AMoneyPayment money) => int.Parse(money.moneyText.text.Split(' ').Last());

        // Pays in whichever pay scene the game chose: the PIN shown, the card into the terminal and OK, or the change.
        static void Pay()
        {
            // One frame lets the chosen pay scene fill in its texts before they are read.
            Engine.Frame();
            // digit - '0' turns a character such as '4' into the number 4 for the terminal button.
            if (Object.FindObjectOfType<CardPayment>() is CardPayment card)
                foreach (char digit in card.pinOnTableText.text) card.TerminalButton(digit - '0');
            else if (Object.FindObjectOfType<CardPayment2plus>() is CardPayment2plus card2)
            {
                // The card is dragged from its place onto the terminal before OK is pressed.
                PressAndRelease(GameObject.FindWithTag("card").transform.position, GameObject.FindWithTag("terminal").transform.position);
                card2.OkButton();
            }
            else if (Object.FindObjectOfType<MoneyPayment>() is MoneyPayment money)
            {
                int change = Change(money);
                // Greedy change-making takes the largest coins first, each one only if it fits in
                // what is left. With 8 due from 10, 5, 2, 2, 1, 1, it skips the 10 and drops 5, 2
                // and 1.
                foreach (var coin in Object.FindObjectsOfType<Money1>().OrderByDescending(c => c.moneyValue))
                    if (coin.moneyValue <= change)
                    {
                        change -= coin.moneyValue;
                        PressAndRelease(coin.transform.position, GameObject.FindWithTag("money_table").transform.position);
                    }
            }
            else
                foreach (var coin in Object.FindObjectsOfType<Money1>())
                    PressAndRelease(coin.transform.position, coin.transform.position);
        }

        /// <summary>
        /// Builds the scene where the family leaves with the purchases. The seller, two passers and
        /// a plane controller wrapping its plane are set alongside the family list.
        /// </summary>
        void BuildBoughtItem()
        {
            new GameObject("SceneContext").AddComponent<SceneContext>();
            var level = new GameObject("Level").AddComponent<DutyFreeCharacterBoughtItemLevelController>();
            var characters = level.gameObject.AddComponent<DutyFreeCharacterBoughtItemCharactersController>();
            characters.Steps = level.gameObject.AddComponent<AudioSource>();
            Set(characters, "_listOfFamily", Family());
            Set(characters, "_pumaSeller", Character<PummaSeller>("Puma"));
            Set(characters, "_listOfPassers", new List<ACharacter> { Character<Passer>("Giraffe"), Character<Passer>("Leo") });
            var clouds = new GameObject("Clouds").AddComponent<CloudController>();
            Set(clouds, "_listOfClouds", Enumerable.Range(0, 3).Select(i => new GameObject("Cloud").transform).ToList());
            var plane = new GameObject("PlaneController").AddComponent<DutyFreeCharacterBoughtItemPlaneController>();
            Set(plane, "_plane", new GameObject("Plane").AddComponent<AirportNew.NonInteractiveEntities.Plane>());
            var installer = new GameObject("Installer").AddComponent<DutyFreeCharacterBoughtItemInstaller>();
            Set(installer, "_dialogController", new GameObject("Dialogs").AddComponent<DutyFreeCharacterBoughtItemDialogController>());
            Set(installer, "_cloudController", clouds);
            Set(installer, "_characterController", characters);
            Set(installer, "_loadNextLevelController", new GameObject("Load").AddComponent<DutyFreeCharacterBoughtItemLoadNextLevelController>());
            Set(installer, "_planeController", plane);
        }

        [Fact]
        public void TheFamilyWalksInPeppaSpeaksAndTheSouvenirGameLoads()
        {
            // With the souvenir game's builder removed, that scene is still expected to be
            // reported as loaded at the end.
            Engine.SceneBuilders.Remove("DutyFreeMiniGame");
            // Current and last shopper are both Peppa, the phrase is "hp-40" and 2+ is not chosen.
            Start(Scenes.DutyFree, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.PEPPA, FamilyEnum.PEPPA, "hp-40", false));
            Assert.True(RunUntilLoaded("DutyFree"));
            var peppa = GameObject.Find("Peppa");

            Assert.True(RunUntil(() => voices.Contains("hp-10"), 20f));
            Assert.True(peppa.GetComponent<Animator>().GetBool("Talk"));
            // Peppa's stopping place is checked to two decimal places.
            Assert.Equal(-0.3f, peppa.transform.position.x, 2);

            Assert.True(RunUntilLoaded("DutyFreeMiniGame"));
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// The cast throws InvalidCastException once a scene has saved a different parameter type,
        /// as the bought-item scene does.
        /// </summary>
        static ParametrsBetweenDutyFreeAndDutyFreeMiniGame SavedVisit => (ParametrsBetweenDutyFreeAndDutyFreeMiniGame)Saved.DeSerializeFromMemory();

        /// <summary>
        /// Only active click elements are returned.
        /// </summary>
        static ADutyFreeMiniGameClickElement[] Shelf => Object.FindObjectsOfType<ADutyFreeMiniGameClickElement>();

        [Fact]
        public void TheShopperAsksAWrongSouvenirGetsTheSellersLineTheRightOneLeadsToPaying()
        {
            Start(Scenes.DutyFreeMiniGame, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.PEPPA, FamilyEnum.PEPPA, "hp-40", false));
            Assert.True(RunUntilLoaded("DutyFreeMiniGame"));
            // Single throws unless exactly one shelf element is the one to buy.
            var wanted = Shelf.Single(e => e.IsThisElementNeedToBuy());
            string item = wanted.GetComponent<SpriteRenderer>().sprite.name;
            Assert.Contains(item, new[] { "doll", "ball" });

            // 5+ gives no sign that the shelf can be tapped: the shopper's line, heard to its end, is the cue.
            Assert.True(RunUntil(() => voices.Contains(item) && !voice.isPlaying, 10f));
            // So far exactly the stored phrase and then the wanted item's name have been heard.
            Assert.Equal(new[] { "hp-40", item }, voices);
            // A wrong souvenir is tapped first; the seller's "csh-8" must follow and the scene
            // must stay.
            Pointer.Click(Shelf.First(e => !e.IsThisElementNeedToBuy()).gameObject);
            Assert.True(RunUntil(() => voices.Contains("csh-8"), 1f));
            Assert.Equal("DutyFreeMiniGame", loaded.Last());

            Pointer.Click(wanted.gameObject);
            Assert.True(RunUntil(() => loaded.Last() != "DutyFreeMiniGame", 5f));
            Assert.Equal("csh-9", voices.Last());
            Assert.Contains(loaded.Last(), new[] { "DutyFreePayCardMiniGameFivePlus", "DutyFreePayMoneyMiniGameFivePlus" });
            var next = SavedVisit;
            // The purchase moves the saved visit on to Mama, with Peppa as last shopper, phrase
            // "hp-41", one entrance and 2+ still off.
            Assert.Equal((FamilyEnum.HIPPO_MAMA, FamilyEnum.PEPPA, "hp-41", 1, false),
                (next.GetTypeOfCurentCharater(), next.GetTypeLastVisitSceneCharater(), next.GetPhrase(), next.GetCountOfEntrancesToMiniGameInShopScene(), next.IsTwoPlusChosen()));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AWrongPinShowsAnErrorTheRightOneReturnsToTheShopWithTheVisitKept()
        {
            Start(Scenes.DutyFreePayCardMiniGameFivePlus, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.HIPPO_MAMA, FamilyEnum.PEPPA, "hp-41", false, 1));
            Assert.True(RunUntilLoaded("DutyFreePayCardMiniGameFivePlus"));
            var card = Object.FindObjectOfType<CardPayment>();
            // The three wrong digits must give "error", and the text must be empty again 2.1
            // seconds later.
            foreach (int digit in new[] { 9, 9, 9 }) card.TerminalButton(digit);
            Assert.Equal("error", card.cardText.text);
            Engine.Run(2.1f);
            Assert.Equal("", card.cardText.text);

            Pay();
            // After the right PIN the terminal shows the PIN itself.
            Assert.Equal(card.pinOnTableText.text, card.cardText.text);
            Assert.True(RunUntilLoaded("DutyFreeMiniGame"));
            // Paying keeps the entrance count at 1 rather than adding to it.
            Assert.Equal(1, SavedVisit.GetCountOfEntrancesToMiniGameInShopScene());
            Assert.NotNull(GameObject.Find("Mama(Clone)"));
            Assert.NotNull(GameObject.Find("Peppa(Clone)"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void CoinsDroppedBesideTheTableGoBackAndTheExactChangeReturnsToTheShop()
        {
            Start(Scenes.DutyFreePayMoneyMiniGameFivePlus, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.HIPPO_MAMA, FamilyEnum.PEPPA, "hp-41", false, 1));
            Assert.True(RunUntilLoaded("DutyFreePayMoneyMiniGameFivePlus"));
            var money = Object.FindObjectOfType<MoneyPayment>();
            string due = money.moneyText.text;
            var coin = GameObject.Find("Coin1");
            Vector3 place = coin.transform.position;
            // (4, -1) lies outside the table's x -2..2, y 1..3, so the coin must return to its
            // place and the amount due must not change.
            PressAndRelease(place, new Vector3(4, -1, 0));
            Assert.Equal(place, coin.transform.position);
            Assert.Equal(due, money.moneyText.text);

            Pay();
            // After exact change the text reads "n = n" with n the change.
            Assert.Equal(Change(money) + " = " + Change(money), money.moneyText.text);
            Assert.True(RunUntilLoaded("DutyFreeMiniGame"));
            Assert.Equal(1, SavedVisit.GetCountOfEntrancesToMiniGameInShopScene());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheFamilyLeavesWithTheirPurchasesTheLevelIsCountedAndTheMapLoads()
        {
            // Fourth entrance, George as current and last shopper, with 2+ on.
            Start(Scenes.DutyFreeCharacterBoughtItem, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.GEORGE, FamilyEnum.GEORGE, "hp-43", true, 4));
            Assert.True(RunUntilLoaded("DutyFreeCharacterBoughtItem"));

            Assert.True(RunUntilLoaded("Map"));
            Assert.Equal(new[] { "dsp-1", "hp-44" }, voices);
            // The completed-games counter must read exactly 4 afterwards.
            Assert.Equal(4, PlayerPrefs.GetInt("scenes_games_complete"));
            // The saved parameters are now the next stage's type, and the 2+ choice has carried
            // over.
            Assert.True(Assert.IsType<ParamsBetween_PassSeat_And_SecMeas>(Saved.DeSerializeFromMemory()).IsTwoPlusChosen());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void FiveVisitsToTheShopFollowTheSavedShoppersAndEndWithTheBoughtItems()
        {
            Start(Scenes.DutyFreeMiniGame, new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum.PEPPA, FamilyEnum.PEPPA, "hp-40", true));
            var visits = new List<(FamilyEnum, FamilyEnum, string, int)>();
            // Five loads of the souvenir game: visits 0 to 3 buy and pay, and visit 4 only records
            // what was saved.
            for (int visit = 0; visit <= 4; visit++)
            {
                Assert.True(RunUntilLoaded("DutyFreeMiniGame"));
                var asked = SavedVisit;
                visits.Add((asked.GetTypeOfCurentCharater(), asked.GetTypeLastVisitSceneCharater(), asked.GetPhrase(), asked.GetCountOfEntrancesToMiniGameInShopScene()));
                if (visit == 4) break;
                // In 2+ only the first half of the shelf can be tapped: the wanted souvenir is there, and pulses once it can be.
                var wanted = Shelf.Single(e => e.IsThisElementNeedToBuy()).transform;
                // Waits until the wanted souvenir pulses (its scale leaves one) and the voice has
                // fallen silent.
                Assert.True(RunUntil(() => wanted.localScale != Vector3.one && !voice.isPlaying, 20f));
                Assert.Equal(new[] { asked.GetPhrase(), wanted.GetComponent<SpriteRenderer>().sprite.name }, voices.TakeLast(2));
                Pointer.Click(wanted.gameObject);
                // The purchase must lead to a 2+ pay scene that has finished loading.
                Assert.True(RunUntil(() => loaded.Last().EndsWith("TwoPlus") && !SceneLoader.Instance.IsLoadingLevel(), 10f));
                Pay();
            }
            Assert.True(RunUntilLoaded("DutyFreeCharacterBoughtItem"));

            // Shoppers go Peppa, Mama, Papa, George, each row's last shopper being the row
            // before's current one; the fifth row keeps George with "hp-43" and four entrances.
            Assert.Equal(new[]
            {
                (FamilyEnum.PEPPA, FamilyEnum.PEPPA, "hp-40", 0), (FamilyEnum.HIPPO_MAMA, FamilyEnum.PEPPA, "hp-41", 1),
                (FamilyEnum.HIPPO_PAPA, FamilyEnum.HIPPO_MAMA, "hp-42", 2), (FamilyEnum.GEORGE, FamilyEnum.HIPPO_PAPA, "hp-43", 3),
                (FamilyEnum.GEORGE, FamilyEnum.GEORGE, "hp-43", 4),
            }, visits);
            // One pay scene per purchase, four in all.
            Assert.Equal(4, loaded.Count(scene => scene.StartsWith("DutyFreePay")));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
