/*
 * Sets up each round of bags. It draws how many bags must be collected and a target color, paints
 * that many randomly chosen bags in the target color unless the color is Different, gives every
 * bag a random size and a matching sprite from ContainerOfSprites, and publishes the color. Awake
 * runs the first round, and each later SetBagValues event runs another. Colors already used are
 * kept, so each later round picks a new one. It also turns all bag colliders on or off on the
 * EnableCol and DisableCol events.
 */
using GamesWithBags;
using System.Collections.Generic;
using UnityEngine;

public class BagColorAndSizeInstaller : MonoBehaviour
{
    private const int minBags = 2;
    private const int maxBagsNowAllowed = 4;
    private const int maxBags = 5;

    [SerializeField] private List<BagItem> bags;
    [SerializeField] private GameObject container1;

    public AirportEnums.ColorEnums CurrentCollor { get; private set; }

    public int NumberOfBagsToCollect { get; private set; }


    private ContainerOfSprites container;
    private List<BoxCollider2D> colliders;
    /// <summary>
    /// Every color chosen so far; later rounds reject a draw that is already in here.
    /// </summary>
    private List<AirportEnums.ColorEnums> moreCorrectRandom;

    /// <summary>
    /// False during the first CollorAndSizeSetting in Awake, and true for every later call.
    /// </summary>
    private bool isGameStart;

    private void Awake()
    {
        moreCorrectRandom = new List<AirportEnums.ColorEnums>();
        // Fetched before CollorAndSizeSetting, which looks up sprites in it.
        container = container1.GetComponent<ContainerOfSprites>();
        CollorAndSizeSetting();
        Subscribe();
        isGameStart = true;
        // Colliders are gathered after the first setup and disabled at once, so bags start
        // untouchable until EnableCol.
        colliders = new List<BoxCollider2D>();
        SetBoxColliders();
        DisableBoxCol();
    }

    private void Subscribe()
    {
        EventsManager Manager = EventsManager.Instance;
        Manager.StartListening("SetBagValues", CollorAndSizeSetting);
        Manager.StartListening("EnableCol", EnabledBoxCol);
        Manager.StartListening("DisableCol", DisableBoxCol);
    }

    private void SetColor()
    {
        if (!isGameStart)
        {
            // First call only. Integer Range excludes 5, so the color index is 2, 3 or 4.
            CurrentCollor = (AirportEnums.ColorEnums)Random.Range(2, 5);
            moreCorrectRandom.Add(CurrentCollor);
        }
        else
        {
            LogicOfSetColorWhenItIsNotFirstGame();
        }
    }

    private void SetMandatoryColor()
    {
        // The indexes are distinct, so exactly NumberOfBagsToCollect different bags get the target
        // color and are flagged. The bags list must hold at least that many entries.
        List<int> setIndexes = LogicOfInitRandomNumberOfCollorSetter();
        int index = Random.Range(0, bags.Count);

        int currentIndex;
        for (int i = 0; i < NumberOfBagsToCollect; i++)
        {
            currentIndex = setIndexes[i];
            bags[currentIndex].SetCurrentCollor(CurrentCollor);
            bags[currentIndex].isUsedInCollorOfCollectInit = true;
        }
    }

    private void SetRandomSizeAndColor()
    {
        int collor;
        int type;
        foreach (var item in bags)
        {
            // A color index 0–3 and a size index 0–4 are drawn for every bag, even when the color
            // is then ignored.
            collor = Random.Range(0, 4);
            type = Random.Range(0, 5);
            // Flagged bags keep the target color set by SetMandatoryColor; only their size and
            // sprite change.
            if (!item.isUsedInCollorOfCollectInit)
            {
                item.SetCurrentCollor((AirportEnums.ColorEnums)collor);
            }
            item.SetTypeOfBag((AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum)type);
            if (item.isUsedInCollorOfCollectInit)
            {
                LogicOfSpriteSet((AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum)type, CurrentCollor, item);
            }
            else
            {
                LogicOfSpriteSet((AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum)type, (AirportEnums.ColorEnums)collor, item);
            }
        }
    }

    private void LogicOfSpriteSet(AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum type, AirportEnums.ColorEnums color, BagItem item)
    {
        if(type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Large)
        {
            // Sprites are keyed by the color's enum name. A color with no entry in the matching
            // dictionary throws KeyNotFoundException.
            item.SetSprite(container.largeBagsDictionary[color.ToString()]);
        }

        if (type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average)
        {
            item.SetSprite(container.avarageBagsDictionary[color.ToString()]);
        }

        if (type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Normal)
        {
            item.SetSprite(container.normalBagsDictionary[color.ToString()]);
        }
        
        if (type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Small)
        {
            item.SetSprite(container.smallBagsDictionary[color.ToString()]);
        }
        
        if (type == AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
        {
            item.SetSprite(container.smallestBagsDictionary[color.ToString()]);
        }
    }

    private List<int> LogicOfInitRandomNumberOfCollorSetter()
    {
        List<int> t = new List<int>();
        List<int> result = new List<int>();

        // Sampling without replacement. For example, with 5 bags and 3 to collect: position 2 of
        // [0,1,2,3,4] gives 2, then position 0 of [0,1,3,4] gives 0, then position 2 of [1,3,4]
        // gives 3.
        for (int i = 0; i < bags.Count; i++)
        {
            t.Add(i);
        }

        int indexInCollor = -1;
        for (int i = 0; i < NumberOfBagsToCollect; i++)
        {
            indexInCollor = Random.Range(0, t.Count);
            result.Add(t[indexInCollor]);
            t.RemoveAt(indexInCollor);
        }
        return result;
    }

    private void LogicOfSetColorWhenItIsNotFirstGame()
    {
        while (true)
        {
            bool alllowUsedColor = true;
            AirportEnums.ColorEnums random;
            // Redraws from indices 0–4 until it hits a color not yet in moreCorrectRandom, so this
            // round's color differs from every earlier round's.
            random = (AirportEnums.ColorEnums)Random.Range(0, 5);
            foreach (var color in moreCorrectRandom)
            {
                if (color == random)
                {
                    alllowUsedColor = false;
                }
            }
            if (alllowUsedColor)
            {
                CurrentCollor = random;
                moreCorrectRandom.Add(CurrentCollor);
                break;
            }
        }
    }

    private void CollorAndSizeSetting()
    {
        // The count is drawn first because SetMandatoryColor reads NumberOfBagsToCollect.
        CallingEventsWhichSendCountBagToCollect();
        if (isGameStart)
        {
            // Clears last round's flags on every call after Awake, so only the newly chosen bags
            // keep the target color.
            SetUsedInCollorOfCollectInitToDefault();
        }
        SetColor();
        if(CurrentCollor != AirportEnums.ColorEnums.Different)
        {
            SetMandatoryColor();
        }
        SetRandomSizeAndColor();
        // Published after the bags are set, so readers of the static value see this round's color.
        GameOneServiceContainer.CurrentCollorInGame = CurrentCollor;
        // Sent only on rounds after the first, and never in two-plus mode.
        if (isGameStart && !ChosenCountryAndGameModeContainer1.IsTwoPlusChosen)
        {
            EventsManager.Instance.TriggerEvent("FivePlusButtonLogicController->SetCurrentGameCollor", CurrentCollor.ToString());
        }
    }

    private void SetUsedInCollorOfCollectInitToDefault()
    {
        for (int i = 0; i < bags.Count; i++)
        {
            bags[i].isUsedInCollorOfCollectInit = false;
        }
    }

    private void SetBoxColliders()
    {
        foreach (var item in bags)
        {
            // Each bag must carry a BoxCollider2D, since the toggles touch every entry in this
            // list.
            colliders.Add(item.GetComponent<BoxCollider2D>());
        }
    }

    private int GenerateCountOfBags()
    {
        // Integer Range excludes the upper bound, giving 2, 3 or 4 bags.
        NumberOfBagsToCollect = Random.Range(2, 5);
        return NumberOfBagsToCollect;
    }

    private void CallingEventsWhichSendCountBagToCollect()
    {
        EventsManager Manager = EventsManager.Instance;
        Manager.TriggerEvent("CountOfBagsToCollect->SetCountOfBagsToCollect", GenerateCountOfBags());
    }

    private void DisableBoxCol()
    {
        foreach (var item in colliders)
        {
            item.enabled = false;
        }
    }

    private void EnabledBoxCol()
    {
        foreach (var item in colliders)
        {
            item.enabled = true;
        }
    }

    void OnDestroy()
    {
        EventsManager Manager = EventsManager.Instance;
        // Removes the same three handlers that Subscribe registered.
        Manager.StopListening("SetBagValues", CollorAndSizeSetting);
        Manager.StopListening("EnableCol", EnabledBoxCol);
        Manager.StopListening("DisableCol", DisableBoxCol);
    }
}
