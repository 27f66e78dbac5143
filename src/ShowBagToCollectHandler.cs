/*
 * Drives the task panel that shows which bags to collect. Awake reads the game mode, subscribes to
 * EventsManager events and maps bag type names to the slot renderers. Start copies the sprite
 * dictionaries from the sprite container before filling the slots, because filling reads those
 * dictionaries. Each fill sets the X count text, gives every slot either one shared color or a
 * random color of its own, and shows only as many slots as there are bags to collect. The panel
 * logic runs once automatically after five seconds and again on every click.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System.Text;
using System.Collections.Generic;


public partial class ShowBagToCollectHandler : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] SpriteRenderer[] images;
    [SerializeField] Text text;
    [SerializeField] Image imageFromQuestPanel;

    [SerializeField] ContainerOfSprites spritesContainer;

    [SerializeField] GameObject questionPanel;

    [SerializeField] BagColorAndSizeInstaller bagCounAndColorInstaller;
    /// <summary>
    /// Sprite dictionaries keyed by color enum name, one per bag size, copied from spritesContainer
    /// in Start.
    /// </summary>
    public Dictionary<string, Sprite> largeBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> avarageBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> normalBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> smallBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> smallestBagsDictionary { get; private set; }

    /// <summary>
    /// Maps bag type name to slot renderer; built from images[1] to images[5] in Awake.
    /// </summary>
    private Dictionary<string, SpriteRenderer> bagsOnCanvas;

    /// <summary>
    /// Offsets into images: the bag slots start at index 1, so images needs at least six entries
    /// for the five slots.
    /// </summary>
    private const int largeBag = 1;
    private const int avarageBag = 2;
    private const int normalBag = 3;
    private const int smallBag = 4;
    private const int smallestBag = 5;

    private const float timeToHideBagsToCollectInfo = 5;

    /// <summary>
    /// Number of bag slots on the panel; slots from NumberOfBagsToCollect up to this count are
    /// hidden.
    /// </summary>
    private int allBagsCount = 5;
    private AirportEnums.ColorEnums currentCollor;
    private StringBuilder builder;
    private bool isCanClickTask;
    private bool isCanClickQuestion;
    private bool isTwoPlusChosen;
    private bool isTaskPanelHide = false;

    private float timer = 0;

    private void Awake()
    {
        // The builder keeps the leading X, and SetText replaces what follows it with the count.
        builder = new StringBuilder("X");

        isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;

        Subscribe();

        isCanClickTask = true;
        isCanClickQuestion = false;

        LogicOfSetDictionaryOfTypeOfBagsInCanvas();
    }

    private void Start()
    {
        largeBagsDictionary = spritesContainer.largeBagsDictionary;
        avarageBagsDictionary = spritesContainer.avarageBagsDictionary;
        normalBagsDictionary = spritesContainer.normalBagsDictionary;
        smallBagsDictionary = spritesContainer.smallBagsDictionary;
        smallestBagsDictionary = spritesContainer.smallestBagsDictionary;

        SetCollorToShownBags();
    }

    private void Update()
    {
        timer += Time.deltaTime;

        // Flipping isTaskPanelHide keeps this branch from running again while the flag stays true,
        // although the timer keeps counting.
        if (timer >= timeToHideBagsToCollectInfo && !isTaskPanelHide)
        {
            isTaskPanelHide = !isTaskPanelHide;
            timer = 0;
            LogicWhenClickOnTaskPanel();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instanse.SoundPlay("OtherButton");

        LogicWhenClickOnTaskPanel();
    }

    private void Subscribe()
    {
        var events = EventsManager.Instance;
        events.StartListening("SetActiveTask", SetActive);
        events.StartListening("ShowBagToCollectHandler->SetCollorToShownBags", SetCollorToShownBags);
    }

    /// <summary>
    /// Points Jiraffadjuster at Peppa and resets PeppaAdjuster and George to the first entry of
    /// their target lists. It then hides this panel and fires EnableCol.
    /// </summary>
    private void SetNoActive()
    {
        var main = Assets.Game._Airport_New.Scripts.Telvivik.LuggageCompartmentMain.Instance;
        main.Jiraffadjuster.SetTarget(main.Peppa);
        main.PeppaAdjuster.SetTarget(main.PeppaAdjuster.TargetList[0]);
        main.George.SetTarget(main.George.TargetList[0]);
        gameObject.SetActive(false);
        EventsManager.Instance.TriggerEvent("EnableCol");
    }

    /// <summary>
    /// Repeats the retargeting that SetNoActive also performs, then toggles isCanClickQuestion once
    /// the panel is hidden.
    /// </summary>
    private void SetNoActiveTwoPlus()
    {
        var main = Assets.Game._Airport_New.Scripts.Telvivik.LuggageCompartmentMain.Instance;
        main.Jiraffadjuster.SetTarget(main.Peppa);
        main.PeppaAdjuster.SetTarget(main.PeppaAdjuster.TargetList[0]);
        main.George.SetTarget(main.George.TargetList[0]);

        SetNoActive();
        ChangeIsCanClickQuest();
    }

    /// <summary>
    /// Reads the color at call time, so firing the event again after the game color changes refills
    /// the slots.
    /// </summary>
    private void SetCollorToShownBags()
    {
        currentCollor = GameOneServiceContainer.CurrentCollorInGame;
        SetText();

        if (currentCollor != AirportEnums.ColorEnums.Different)
        {
            LogicOfCurrentCollorCollorSetting();
        }
        else
        {
            LogicOfDiffCollorCollorSetting();
        }

        LogicOfShowingBagsOnCanvasWhenPlayeShouldCollecOnlyBasgOfSomeColor();
    }

    private void SetText()
    {
        // Drops the single character after X before appending: X3 becomes X, and with a count of 5
        // it then becomes X5.
        if (builder.Length > 1)
        {
            builder.Remove(1, 1);
        }

        builder.Append(bagCounAndColorInstaller.NumberOfBagsToCollect);

        text.text = builder.ToString();
    }

    private void LogicOfCurrentCollorCollorSetting()
    {
        // Every slot uses the same color name as its key; a color missing from a dictionary throws
        // KeyNotFoundException.
        images[1].sprite = largeBagsDictionary[currentCollor.ToString()];
        images[2].sprite = avarageBagsDictionary[currentCollor.ToString()];
        images[3].sprite = normalBagsDictionary[currentCollor.ToString()];
        images[4].sprite = smallBagsDictionary[currentCollor.ToString()];
        images[5].sprite = smallestBagsDictionary[currentCollor.ToString()];
    }

    private void LogicOfDiffCollorCollorSetting()
    {
        // Integer Random.Range excludes the upper bound, so each slot independently gets one of
        // color values 0 to 3.
        images[1].sprite = largeBagsDictionary[((AirportEnums.ColorEnums)Random.Range(0, 4)).ToString()];
        images[2].sprite = avarageBagsDictionary[((AirportEnums.ColorEnums)Random.Range(0, 4)).ToString()];
        images[3].sprite = normalBagsDictionary[((AirportEnums.ColorEnums)Random.Range(0, 4)).ToString()];
        images[4].sprite = smallBagsDictionary[((AirportEnums.ColorEnums)Random.Range(0, 4)).ToString()];
        images[5].sprite = smallestBagsDictionary[((AirportEnums.ColorEnums)Random.Range(0, 4)).ToString()];
    }

    private void LogicOfSetDictionaryOfTypeOfBagsInCanvas()
    {
        bagsOnCanvas = new Dictionary<string, SpriteRenderer>();
        bagsOnCanvas.Add(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average.ToString(), images[largeBag]);
        bagsOnCanvas.Add(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Large.ToString(), images[avarageBag]);
        bagsOnCanvas.Add(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Normal.ToString(), images[normalBag]);
        bagsOnCanvas.Add(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Small.ToString(), images[smallBag]);
        bagsOnCanvas.Add(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest.ToString(), images[smallestBag]);
    }

    private void LogicOfShowingBagsOnCanvasWhenPlayeShouldCollecOnlyBasgOfSomeColor()
    {
        // Shows all five slots, then hides those past the target; with NumberOfBagsToCollect 3,
        // the second loop hides images[4] and images[5].
        for (int i = 0; i < allBagsCount; i++)
        {
            images[i + largeBag].gameObject.SetActive(true);
        }

        for (int i = bagCounAndColorInstaller.NumberOfBagsToCollect; i < allBagsCount; i++)
        {
            images[i + largeBag].gameObject.SetActive(false);
        }
    }

    private void ChangeIsCanClickTask()
    {
        isCanClickTask = !isCanClickTask;

    }

    private void ChangeIsCanClickQuest()
    {
        isCanClickQuestion = !isCanClickQuestion;
    }

    private void OnDestroy()
    {
        var events = EventsManager.Instance;
        events.StopListening("SetActiveTask", SetActive);
        events.StopListening("ShowBagToCollectHandler->SetCollorToShownBags", SetCollorToShownBags);
    }

    private void ake()
    {
        questionPanel.SetActive(false);
    }
}
