/*
 * Base class for the button controllers of the bag-collecting game. It tweens a bag sprite's scale
 * on hover, sends the tape and the bag container off to world x 14 when a round is won, and
 * returns the bags in the container to their shelf positions. It is driven through EventsManager:
 * the base Subscribe listens for four named events, and Dispose removes them and disposes the bag
 * counter. SetStartPosotionOfTape and SetStartPosotionOfBagContainer must run before MoveTape,
 * GetChildrenOfTape or the tape reset, since those use the tape and container they store.
 * Subclasses supply ChangeGameSettings and can extend the click, subscription and bag handling.
 */
using UnityEngine;
using DG.Tweening;
using System;

public abstract class AButtonLogicController : IDisposable, IButtonLogicController1
{
    protected const int CountOfGames = 3;

    protected Vector3 scaled;
    protected Vector3 startScale;
    protected Vector3 startPositionOfTape;
    protected Vector3 startPositionOfBagContainer;
    protected Transform bagTransform;
    protected GameObject tape;
    protected BoxCollider2D col;
    /// <summary>
    /// Incremented once per MoveTape. Once it reaches 3, the tape is no longer reset and bags are
    /// no longer sent home.
    /// </summary>
    protected int countOfGamesPlayed;

    protected bool isTapeMoving;

    public CountOfBagsToCollect countOfBagsTocollect;

    public DropBagSlot bagContainer { get; set; }

    public AButtonLogicController(Vector3 scaled,Vector3 startScale,Transform bagTransform,BoxCollider2D collid)
    {
        this.scaled = scaled;
        this.startScale = startScale;
        this.bagTransform = bagTransform;
        this.col = collid;
        this.isTapeMoving = false;
        this.countOfBagsTocollect = new CountOfBagsToCollect();

        // Subscribe is virtual and is called from the base constructor, so an override runs before
        // the subclass constructor body has set its own fields.
        Subscribe();
    }
    public void OnPointerEnter()
    {
        // A 0.5 s scale tween toward the hovered size; OnPointerExit tweens back to startScale
        // over the same time.
        bagTransform.DOScale(scaled, 0.5f);
    }

    public void OnPointerExit()
    {
        bagTransform.DOScale(startScale, 0.5f);
    }

    public virtual void OnPointerClick()
    {
        SoundManager.Instanse.SoundPlay("OtherButton");
    }

    public void SetStartPosotionOfTape(GameObject tape)
    {
        this.tape = tape;
        // Only the world position at this moment is kept, as the point
        // ChangeTapePositionToStartPosition restores.
        startPositionOfTape = tape.transform.position;
    }

    public void SetStartPosotionOfBagContainer(GameObject bagContainer)
    {
        // The passed object must carry a DropBagSlot component.
        this.bagContainer = bagContainer.GetComponent<DropBagSlot>();
        startPositionOfBagContainer = bagContainer.transform.position;
    }
    
    public void ChangeIsMoveToTheEnd()
    {
        if(bagContainer != null)
        {
            // Toggles the flag; does nothing while no container has been set.
            bagContainer.isMoveToTheEnd = !bagContainer.isMoveToTheEnd;
        }
    }

    protected void MoveTape()
    {
        // DisableCol is heard by BagColorAndSizeInstaller, which disables every bag collider, so
        // bags cannot be grabbed while the tape leaves.
        EventsManager.Instance.TriggerEvent("DisableCol");
        SoundManager.Instanse.SoundPlay("WinBaggage");
        countOfGamesPlayed++;
        bagContainer.isMoveToTheEnd = true;
        // Tape and container tween in parallel to world x 14 over 2 s. Only the container tween's
        // completion fires the celebration, so it follows the move.
        tape.transform.DOMoveX(14.0f, 2.0f);
        bagContainer.transform.DOMoveX(14.0f, 2.0f).OnComplete(OnCompleteOnMoveTape);
    }

    protected void OnCompleteOnMoveTape()
    {
        // Integer Random.Range excludes the upper bound, so t is 0 or 1, picking either line with
        // even odds.
        int t = UnityEngine.Random.Range(0, 2);
        if(t == 0)
        {
            EventsManager.Instance.TriggerEvent("Speak", "Ahoy");
        }
        else
        {
            EventsManager.Instance.TriggerEvent("Speak", "Hooray");
        }
        EventsManager.Instance.TriggerEvent("PeppaChangeState", "Joy");
        EventsManager.Instance.TriggerEvent("GeorgeChangeState", "Joy");
    }

    protected void ChangeTapePositionToStartPosition()
    {
        // After the third MoveTape, countOfGamesPlayed is 3 and the tape stays where it ended.
        if(countOfGamesPlayed < 3)
        {
            tape.transform.position = startPositionOfTape;
        }
    }

    protected GameObject[] GetChildrenOfTape()
    {
        // Takes the first N children of the container, N coming from the bag counter, and from
        // each its first child. The container must hold at least N children that each have a
        // child; for N = 3 it reads children 0, 1 and 2.
        int countOfChildren = countOfBagsTocollect.GetCountOfBagsToCollect();
        GameObject[] result = new GameObject[countOfChildren];
        for (int i = 0; i < countOfChildren; i++)
        {
            result[i] = bagContainer.transform.GetChild(i).GetChild(0).gameObject;
        }

        return result;
    }

    protected void LogicOfScaling()
    {
        // This is an exact Vector3 comparison. While a scale tween is still running, the scale
        // equals neither value, so a call at that point always heads toward scaled.
        if (bagTransform.localScale == scaled)
        {
            bagTransform.DOScale(startScale, 0.5f);
        }
        else
        {
            bagTransform.DOScale(scaled, 0.5f);
        }
    }

    protected void LogicOfGoingItemsHome(GameObject[] objects)
    {
        foreach (var item in objects)
        {
            AGameItem getItem;
            // Each item must carry the component for the current mode: a DragableBag by default,
            // or a TapableBag in two-plus mode. The item leaves its slot first and is then placed
            // back on the shelf.
            LogicOfGettingChildrerObjectsElementsInTape(item, out getItem);
            getItem.LogicOfBagItemGoOutFromSlot();
            getItem.GoToStartPostiongOnShell();
        }
    }

    void LogicOfGettingChildrerObjectsElementsInTape(GameObject item, out AGameItem result)
    {
        if (!ChosenCountryAndGameModeContainer1.IsTwoPlusChosen)
        {
            result = item.GetComponent<DragableBag>();
        }
        else
        {
            result = item.GetComponent<TapableBag>();
        }

    }

    protected virtual void GettingOfBagItems()
    {
        if (countOfGamesPlayed < 3)
        {
            GameObject[] childrenOfTape = GetChildrenOfTape();
            LogicOfGoingItemsHome(childrenOfTape);
            // Cleared only after the items have gone home, so the container stops counting as
            // headed to the end.
            bagContainer.isMoveToTheEnd = false;
            if (ChosenCountryAndGameModeContainer1.IsTwoPlusChosen)
            {
                // In two-plus mode, the TapableBag components are destroyed after the items went
                // home, so those objects no longer react to taps.
                for (int i = 0; i < childrenOfTape.Length; i++)
                {
                    TapableBag wbag = childrenOfTape[i].GetComponent<TapableBag>();
                    UnityEngine.Object.Destroy(wbag);
                }
                childrenOfTape = null;
            }
        }
    }

    protected abstract void ChangeGameSettings();

    protected void SetCollierStateToTrue()
    {
        col.enabled = true;
    }

    protected void ChangeIsTapeMoving()
    {
        isTapeMoving = !isTapeMoving;
    }

    protected void CallingOfSoundAndEvent()
    {
        SoundManager.Instanse.Play("NotRight");
        EventsManager.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
        // Hands Invoker the event name ChangeIsTapeMoving is subscribed to, with the NotRight clip
        // length as the delay, tying the flag flip to the end of the clip.
        CanTapAgain("AButtonLogicController->ChangeIsTapeMoving", SoundManager.Instanse.GetLenthOfAudioFile("NotRight"));
    }

    void CanTapAgain(string nameOfEvent, float time)
    {
        Invoker.Instance.InVoke(nameOfEvent, time);
    }

    protected virtual void Subscribe()
    {
        EventsManager Manager = EventsManager.Instance;
        Manager.StartListening("AButtonLogicController->ChangeTapePositionToStart", ChangeTapePositionToStartPosition);
        Manager.StartListening("AButtonLogicController->ChangeGameSettings", ChangeGameSettings);
        Manager.StartListening("AButtonLogicController->ChangeIsTapeMoving", ChangeIsTapeMoving);
        Manager.StartListening("AButtonLogicController->SetCollierStateToTrue", SetCollierStateToTrue);
    }

    public virtual void Dispose()
    {
        EventsManager Manager = EventsManager.Instance;
        Manager.StopListening("AButtonLogicController->ChangeTapePositionToStart", ChangeTapePositionToStartPosition);
        Manager.StopListening("AButtonLogicController->ChangeGameSettings", ChangeGameSettings);
        Manager.StopListening("AButtonLogicController->ChangeIsTapeMoving", ChangeIsTapeMoving);
        Manager.StopListening("AButtonLogicController->SetCollierStateToTrue", SetCollierStateToTrue);

        // Also disposes the bag counter created in the constructor.
        countOfBagsTocollect.Dispose();
    }

}
