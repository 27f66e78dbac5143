/*
 * Routes pointer events on the tape button to a logic controller chosen in Awake from the game
 * mode. Awake records the start positions of the tape and bag container. It subscribes to events
 * that allow or block taps and that start or stop a per-frame tips loop. OnDestroy removes those
 * listeners and disposes the controllers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// This is buttonMoveController cast with as to the two-plus type during the first
    /// StartCarutineTapTips call; it is null until then, or if the cast does not match.
    /// </summary>
    private TwoPlusButtonLogicController1 controller;
    private IButtonLogicController1 buttonMoveController;

    [SerializeField] GameObject tape;

    [SerializeField] GameObject bagContainer;

    bool isTwoPlusChosen;
    bool isCanTap;

    private void Awake()
    {
        isCanTap = false;
        isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;

        LogicOfInitLogicContr();

        buttonMoveController.SetStartPosotionOfTape(tape);
        buttonMoveController.SetStartPosotionOfBagContainer(bagContainer);
        buttonMoveController.bagContainer.isMoveToTheEnd = false;

        Subscribe();
    }

    private void Start()
    {
        // Only the five-plus controller receives the game color, passed as its name string.
        if(!isTwoPlusChosen)
        {
            var fivePlusController = buttonMoveController as FivePlusButtonLogicController1;
            fivePlusController.currentCollor = GameOneServiceContainer.CurrentCollorInGame.ToString();
        }
    }

    private void LogicOfInitLogicContr()
    {
        if (!isTwoPlusChosen)
        {
            buttonMoveController = new FivePlusButtonLogicController1(new Vector3(0.9f, 0.9f, 0), transform.localScale, gameObject.transform, GetComponent<BoxCollider2D>());
        }
        else
        {
            buttonMoveController = new TwoPlusButtonLogicController1(new Vector3(0.9f, 0.9f, 0), transform.localScale, gameObject.transform, GetComponent<BoxCollider2D>(), gameObject);
        }
    }

    private void Subscribe()
    {
        var events = EventsManager.Instance;
        events.StartListening("TapButton->StartCarutineTapTips", StartCarutineTapTips);
        events.StartListening("TapButton->StopCarutineTapTips", StopCarutineTapTips);
        events.StartListening("TapButton->ChangeIsCanTapToTrue", ChangeIsCanTapToTrue);
        events.StartListening("TapButton->ChangeIsCanTapToFalse", ChangeIsCanTapToFalse);
    }

    /// <summary>
    /// Each call starts another loop, and StopCarutineTapTips ends all of them at once.
    /// </summary>
    private void StartCarutineTapTips()
    {
        print(controller + "1");
        if (controller == null)
        {
            print("2" + buttonMoveController);
            controller = buttonMoveController as TwoPlusButtonLogicController1;
        }
        print(controller + "3");
        StartCoroutine(StartTipsButton());
    }

    private void StopCarutineTapTips()
    {
        StopAllCoroutines();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        buttonMoveController.OnPointerEnter();
    }

    /// <summary>
    /// Calls controller.Execute once per frame and has no exit of its own; only StopAllCoroutines
    /// or deactivating or destroying the object ends it.
    /// </summary>
    System.Collections.IEnumerator StartTipsButton()
    {
        while (true)
        {
            controller.Execute();

            yield return null;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        buttonMoveController.OnPointerExit();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks reach the controller only after the ChangeIsCanTapToTrue event, because Awake
        // starts with taps blocked; hover events are always forwarded.
        if (isCanTap)
        {
            buttonMoveController.OnPointerClick();
        }
    }

    private void ChangeIsCanTapToTrue()
    {
        isCanTap = true;
    }

    private void ChangeIsCanTapToFalse()
    {
        isCanTap = false;
    }

    private void OnDestroy()
    {
        var events = EventsManager.Instance;
        events.StopListening("TapButton->StartCarutineTapTips", StartCarutineTapTips);
        events.StopListening("TapButton->StopCarutineTapTips", StopCarutineTapTips);
        events.StopListening("TapButton->ChangeIsCanTapToTrue", ChangeIsCanTapToTrue);
        events.StopListening("TapButton->ChangeIsCanTapToFalse", ChangeIsCanTapToFalse);

        buttonMoveController.Dispose();

        // controller is set only once StartCarutineTapTips has run.
        if (controller != null)
        {
            controller.Dispose();
        }
    }
}
