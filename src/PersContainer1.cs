/*
 * A lazily created shared registry of characters keyed by name. Add stores a character, and
 * Extract returns the specific component for one of four known names. Dispose drops the shared
 * instance, so the next Instanse read starts with an empty registry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PersContainer1 : IDisposable
{
    #region Private Properties
    private static PersContainer1 instanse;
    private Dictionary<string, Character1> collection;
    #endregion

    #region Public Constructor
    private PersContainer1()
    {
        collection = new Dictionary<string, Character1>();
    }
    #endregion
    #region Public Methods


    public static PersContainer1 Instanse
    {
        get
        {
            if (instanse == null)
            {
                instanse = new PersContainer1();
            }

            return instanse;
        }
    }

    public Dictionary<string, Character1> PersCollection
    {
        get { return collection; }
    }

    /// <summary>
    /// Unknown names return null. A known name that was never added throws KeyNotFoundException
    /// from the dictionary lookup.
    /// </summary>
    public Character1 Extract(string pers)

    {
        switch (pers)
        {
            case "Peppa":
                return collection[pers].GetComponent<Peppa1>();
            case "George":
                return collection[pers].GetComponent<George1>();
            case "HippoPapa":
                return collection[pers].GetComponent<HippoPapa1>();
            case "HippoMama":
                return collection[pers].GetComponent<HippoMama1>();
            default:
                return null;
        }
    }

    public void Add(string name, Character1 pers)
    {
        // Dictionary.Add throws ArgumentException if the name is already present.
        collection.Add(name, pers);
    }

    /// <summary>
    /// Only the static field is reset, so references already held to the old instance keep its
    /// dictionary.
    /// </summary>
    public void Dispose()
    {
        instanse = null;
    }
    #endregion
}
