/*
 * Keeps a static name-to-character table for the family characters, creates them from Resources
 * prefabs, switches them on and off, and marks them to survive scene loads. IsAllFamilyWasMade is
 * set when the four are built together and cleared whenever an entry is removed, so callers can
 * tell the full set may be incomplete.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CharacterManager
{
    static CharacterManager()
    {
        objectsCollection = new Dictionary<string, Character1>();
        IsAllFamilyWasMade = true;
    }

    public static bool IsAllFamilyWasMade { get; set; }

    private static Dictionary<string, Character1> objectsCollection;

    public static Dictionary<string, Character1> ObjectsCollection
    {
        get
        {
            return objectsCollection;
        }
    }

    public static void Add(string name, Character1 obj)
    {
        // Dictionary.Add throws on a name already present, so a second CreateAllFamily with no
        // removals in between fails at George.
        objectsCollection.Add(name, obj);
    }

    public static void RemovePers(string name)
    {
        // This only drops the table entry and does not destroy the character's GameObject. An
        // unknown name does nothing, but the flag is still cleared.
        objectsCollection.Remove(name);
        IsAllFamilyWasMade = false;
    }

    public static void Activate(string name)
    {
        // An unknown name throws KeyNotFoundException, here and in Deactivate.
        objectsCollection[name].gameObject.SetActive(true);
    }

    public static void Deactivate(string name)
    {
        objectsCollection[name].gameObject.SetActive(false);
    }

    public static void CreateAllFamily()
    {
        var george = GameObject.Instantiate(Resources.Load<George1>("Prefabs/George"));
        var peppa = GameObject.Instantiate(Resources.Load<Peppa1>("Prefabs/Peppa"));
        var hyppoMama = GameObject.Instantiate(Resources.Load<HippoMama1>("Prefabs/HippoMama"));
        var hyppoPapa = GameObject.Instantiate(Resources.Load<HippoPapa1>("Prefabs/HippoPapa"));

        // Renaming drops the (Clone) suffix that Instantiate adds, so object names match their
        // table keys.
        george.name = "George";
        peppa.name = "Peppa";
        hyppoMama.name = "HippoMama";
        hyppoPapa.name = "HippoPapa";

        Add("George", george);
        Add("Peppa", peppa);
        Add("HippoMama", hyppoMama);
        Add("HippoPapa", hyppoPapa);

        // Deactivates every entry in the table, not just the four made here.
        foreach (var obj in objectsCollection)
        {
            obj.Value.gameObject.SetActive(false);
        }
        IsAllFamilyWasMade = true;
    }

    public static void RemoveFromPool(string key)
    {
        if (objectsCollection.ContainsKey(key))
            objectsCollection.Remove(key);
        IsAllFamilyWasMade = false;
    }

    public static void CreateCharacter(string name)
    {
        // Only HippoPapa and HippoMama are built here; any other name, or a name already in the
        // table, does nothing.
        if (!objectsCollection.ContainsKey(name))
        {
            Character1 character;
            if (name == "HippoPapa")
            {
                character = GameObject.Instantiate(Resources.Load<HippoPapa1>("Prefabs/" + name));
                character.name = name;
                Add(name, character);
            }
            if (name == "HippoMama")
            {
                character = GameObject.Instantiate(Resources.Load<HippoMama1>("Prefabs/" + name));
                character.name = name;
                Add(name, character);
            }

        }
    }

    public static void SaveOnScene(Character1 character)
    {
        GameObject.DontDestroyOnLoad(character);
    }
    public static void SaveOnScene(string character)
    {
        if (objectsCollection.ContainsKey(character))
        {
            GameObject.DontDestroyOnLoad(objectsCollection[character]);
        }
    }
}
