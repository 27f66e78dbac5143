/*
 * Sets up bag interaction for two game modes behind a shared strategy base. FivePlusStartLogic
 * adds a collider to the track container and makes every bag draggable. TwoPlusStartLogic listens
 * to named EventsManager events and attaches tap components to every bag. From Execute, called
 * each frame, it shakes the correct bags after six idle seconds; it keeps its list and timer
 * between calls, and Dispose removes the same listeners. CountOfBagsToCollect keeps a target that
 * is set through an event and compares a collected count against it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base for the mode strategies: it holds the bag objects passed in and the target count that both
/// subclasses return from GetCountOfBagsToCollect.
/// </summary>
public class AGameTypeStrategy
{
    protected GameObject[] bags;
    protected int countOfBagsToCollect;

    public AGameTypeStrategy(GameObject[] bags)
    {
        this.bags = bags;
    }
}

public class FivePlusStartLogic : AGameTypeStrategy, IDisposable, IGameTypeStrategy1
{
    GameObject ContainerOnTrack;

    public FivePlusStartLogic(GameObject[] bags, GameObject ContainerOnTrack) : base(bags)
    {
        this.ContainerOnTrack = ContainerOnTrack;
    }

    public void StartLogic()
    {
        LogicOfTrackContainerBoxColAdd();
        LogicOfAddingComponents();
    }

    private void LogicOfTrackContainerBoxColAdd()
    {
        var boxCol = ContainerOnTrack.AddComponent<BoxCollider2D>();
        // Vector3 values convert implicitly to Vector2 here, so the z components are dropped.
        boxCol.size = new Vector3(13.5f, 2, 0);
        boxCol.offset = new Vector3(0, 0.64f, 0);
    }

    private void LogicOfAddingComponents()
    {
        foreach (var item in bags)
        {
            item.AddComponent<DragableBag>();
        }
    }

    public void Dispose()
    {
        EventsManager.Instance.StopListening("IGameTypeStrategy->StartLogic", StartLogic);
    }

    public void Execute()
    {

    }

    public int GetCountOfBagsToCollect()
    {
        return countOfBagsToCollect;
    }
}

public class TwoPlusStartLogic : AGameTypeStrategy, IDisposable, IGameTypeStrategy1
{
    /// <summary>
    /// Holds every tap component added to the bags; only the TapableBag entries drive idle
    /// detection and shaking, and TapableWrongBag entries are skipped there.
    /// </summary>
    private List<AGameItem> listOfTapableBag;

    /// <summary>
    /// Seconds since the last shake or reset; it advances only in Execute.
    /// </summary>
    private float timer;

    public TwoPlusStartLogic(GameObject[] bags) : base(bags)
    {
        // Listeners are registered in the constructor and removed only in Dispose, which must be
        // called to detach this instance.
        Subscribe();

        listOfTapableBag = new List<AGameItem>();
    }

    public void StartLogic()
    {
        LogicOfAddingTapableComponents();
    }

    private void LogicOfAddingTapableComponents()
    {
        foreach (var item in bags)
        {
            BagItem bagItem = item.GetComponent<BagItem>();
            // When the game color is Different, every bag counts as correct and gets TapableBag;
            // otherwise bags matching the color get TapableBag and the rest get TapableWrongBag.
            // Each call appends new components to the list without clearing it.
            if (GameOneServiceContainer.CurrentCollorInGame != AirportEnums.ColorEnums.Different)
            {
                if (bagItem.currentCollor == GameOneServiceContainer.CurrentCollorInGame)
                {
                    listOfTapableBag.Add(item.AddComponent<TapableBag>());
                }
                else
                {
                    listOfTapableBag.Add(item.AddComponent<TapableWrongBag>());
                }
            }
            else
            {
                listOfTapableBag.Add(item.AddComponent<TapableBag>());
            }
        }
    }

    public void Execute()
    {
        // The timer runs only while tap components exist and no TapableBag reports IsOnTap. For
        // example, at 60 frames per second it reaches 6 after about 360 idle frames; then the
        // correct bags shake and the timer resets.
        if (listOfTapableBag.Count > 0 && !IsBagsOnTap())
        {
            timer += Time.deltaTime;
            if (timer >= 6)
            {
                StartShaking();
                SetToZeroTimer();
            }
        }
    }

    private bool IsBagsOnTap()
    {
        foreach (var item in listOfTapableBag)
        {
            if (item is TapableBag)
            {
                if ((item as TapableBag).IsOnTap)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Removes the sent object's TapableBag; Remove returns false and leaves the list unchanged
    /// when that component is not in it.
    /// </summary>
    private void DeleteBagFromList(GameObject obj)
    {
        TapableBag tapableItemCurent = obj.GetComponent<TapableBag>();
        listOfTapableBag.Remove(tapableItemCurent);
    }

    private void Subscribe()
    {
        var events = EventsManager.Instance;
        events.StartListening("IGameTypeStrategy->StartLogic", StartLogic);
        events.ObjectSender.StartListening("TwoPlusStartLogic->DeleteBagFromList", DeleteBagFromList);
        events.StartListening("TwoPlusStartLogic->ClearList", ClearList);
        events.StartListening("TwoPlusStartLogic->LogicOfAddingTapableComponents", LogicOfAddingTapableComponents);
        events.StartListening("TwoPlusStartLogic->SetToZeroTimer", SetToZeroTimer);
    }

    private void ClearList()
    {
        if (listOfTapableBag.Count > 0)
        {
            int count = 0;

            // Loops until the list is empty, each time taking the first entry, removing it from
            // the list and destroying that component.
            while (listOfTapableBag.Count > 0)
            {
                AGameItem element;
                if(listOfTapableBag[count] is TapableBag)
                {
                    element = listOfTapableBag[count] as TapableBag;
                }
                else
                {
                    element = listOfTapableBag[count] as TapableWrongBag;
                }

                listOfTapableBag.Remove(element);
                GameObject.Destroy(element);
            }
        }
    }

    private void StartShaking()
    {
        // The countdown marks the last TapableBag. With three such bags it falls to 2, 1 and 0, so
        // only the third tween gets the OnComplete that clears IsShaking and resets the timer.
        int countOfTapedElements = GetCountOfTapElements();

        foreach (var item in listOfTapableBag)
        {
            if (item is TapableBag)
            {
                (item as TapableBag).IsShaking = true;
                countOfTapedElements--;
                if (countOfTapedElements > 0)
                {
                    (item as MonoBehaviour).transform.DOShakeScale(.5f, new Vector3(0.5f, 0.5f, 0f), 10, 90).SetLoops(1).timeScale = 0.2f;
                }
                else
                {
                    (item as MonoBehaviour).transform.DOShakeScale(.5f, new Vector3(0.5f, 0.5f, 0f), 10, 90).SetLoops(1).OnComplete(() => SetIsShakingFalse()).timeScale = 0.2f;
                }
            }
        }
    }

    private int GetCountOfTapElements()
    {
        int count = 0;

        foreach (var item in listOfTapableBag)
        {
            if (item is TapableBag)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Runs when the last shake tween completes: it clears IsShaking on every TapableBag and
    /// restarts the idle timer.
    /// </summary>
    private void SetIsShakingFalse()
    {
        foreach (var item in listOfTapableBag)
        {
            if (item is TapableBag)
            {
                (item as TapableBag).IsShaking = false;
            }
        }

        SetToZeroTimer();
    }

    private void SetToZeroTimer()
    {
        timer = 0;
    }

    public void Dispose()
    {
        var events = EventsManager.Instance;
        events.StopListening("IGameTypeStrategy->StartLogic", StartLogic);
        events.ObjectSender.StopListening("TwoPlusStartLogic->DeleteBagFromList", DeleteBagFromList);
        events.StopListening("TwoPlusStartLogic->ClearList", ClearList);
        events.StopListening("TwoPlusStartLogic->LogicOfAddingTapableComponents", LogicOfAddingTapableComponents);
        events.StopListening("TwoPlusStartLogic->SetToZeroTimer", SetToZeroTimer);
    }

    public int GetCountOfBagsToCollect()
    {
        return countOfBagsToCollect;
    }
}

/// <summary>
/// Holds the number of bags to collect, set through the
/// CountOfBagsToCollect-&gt;SetCountOfBagsToCollect event while subscribed.
/// </summary>
public class CountOfBagsToCollect : IDisposable
{
    private int countOfBagsToCollect;

    public CountOfBagsToCollect()
    {
        EventsManager.Instance.StartListening("CountOfBagsToCollect->SetCountOfBagsToCollect", SetCountOfBagsToCollect);
    }

    public void SetCountOfBagsToCollect(int count)
    {
        countOfBagsToCollect = count;
    }

    public bool IsCollectedAllBags(int count)
    {
        // This is exact equality, so a count above the target returns false, just as one below it
        // does.
        if (countOfBagsToCollect == count)
        {
            return true;
        }
        else return false;
    }

    public int GetCountOfBagsToCollect()
    {
        return countOfBagsToCollect;
    }

    public void Dispose()
    {
        EventsManager.Instance.StopListening("CountOfBagsToCollect->SetCountOfBagsToCollect", SetCountOfBagsToCollect);
    }
}
