/*
 * Static store of the bags chosen in the current game and of the colour the round asks for. Slots
 * append entries as bags are placed. Nullable drops the list, and ChosenBags then returns null
 * until the next add creates a fresh empty list.
 */
using System.Collections.Generic;

public static class GameOneServiceContainer
{
    #region Private Fields
    /// <summary>
    /// Created by the static constructor and recreated lazily after Nullable.
    /// </summary>
    private static List<GamesWithBags.BagOnTrack> chosenBags;
    #endregion

    #region Properties
    public static AirportEnums.ColorEnums CurrentCollorInGame { get; set; }
    public static List<GamesWithBags.BagOnTrack> ChosenBags => chosenBags;
    #endregion

    static GameOneServiceContainer()
    {
        InitDict();
    }

    #region Container Methods
    private static void InitDict()
    {
        chosenBags = new List<GamesWithBags.BagOnTrack>();
    }

    /// <summary>
    /// Each call appends a new entry, so duplicates of the same colour and type are kept.
    /// </summary>
    public static void AddCollorAndTypeOfBag(AirportEnums.ColorEnums collor, AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum typeOfBags)
    {
        if (chosenBags == null)
        {
            InitDict();
        }

        GamesWithBags.BagOnTrack toAdd = new GamesWithBags.BagOnTrack
        {
            collor = collor,
            typeOfBag = typeOfBags
        };

        chosenBags.Add(toAdd);
    }

    public static void RemoveCollorAndTypeOfBag(GamesWithBags.BagOnTrack item)
    {
        if (chosenBags !=null)
        {
            // List.Remove deletes only the first entry equal to item and does nothing when no
            // entry matches.
            chosenBags.Remove(item);
        }
    }

    /// <summary>
    /// Method for destroying all info in the service.
    /// </summary>
    public static void Nullable()
    {
        chosenBags = null;
    }
    #endregion 
}
