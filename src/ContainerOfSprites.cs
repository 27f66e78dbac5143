/*
 * Turns five inspector-filled arrays of color-and-sprite pairs, one array per bag size, into
 * dictionaries keyed by color name during Awake. It then drops the arrays, so only the
 * dictionaries remain.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContainerOfSprites : MonoBehaviour
{
    [SerializeField] private HackContainerLikeDictionary[] largeBags;
    [SerializeField] private HackContainerLikeDictionary[] avarageBags;
    [SerializeField] private HackContainerLikeDictionary[] normalBags;
    [SerializeField] private HackContainerLikeDictionary[] smallBags;
    [SerializeField] private HackContainerLikeDictionary[] smallestBags;

    public Dictionary<string, Sprite> largeBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> avarageBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> normalBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> smallBagsDictionary { get; private set; }
    public Dictionary<string, Sprite> smallestBagsDictionary { get; private set; }

    private void Awake()
    {
        // The dictionaries are created before filling, so each one exists even when its array is
        // null; in that case it simply stays empty.
        InitDictionaries();
        FillDictionaries();
        NullArrays();
    }

    private void InitDictionaries()
    {
        largeBagsDictionary = new Dictionary<string, Sprite>();
        avarageBagsDictionary = new Dictionary<string, Sprite>();
        normalBagsDictionary = new Dictionary<string, Sprite>();
        smallBagsDictionary = new Dictionary<string, Sprite>();
        smallestBagsDictionary = new Dictionary<string, Sprite>();
    }

    private void FillDictionaries()
    {
        FillDict(largeBags, largeBagsDictionary);
        FillDict(avarageBags, avarageBagsDictionary);
        FillDict(normalBags, normalBagsDictionary);
        FillDict(smallBags, smallBagsDictionary);
        FillDict(smallestBags, smallestBagsDictionary);
    }

    private void FillDict(HackContainerLikeDictionary[] array, Dictionary<string, Sprite> dictionary)
    {
        if (array != null)
        {
            foreach (var item in array)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so each color may
                // appear only once per size array.
                dictionary.Add(item.collor, item.sprite);
            }
        }
    }

    private void NullArrays()
    {
        // After Awake the serialized arrays are gone, so all sprite reads must go through the
        // dictionaries.
        largeBags = null;
        avarageBags = null;
        normalBags = null;
        smallBags = null;
        smallestBags = null;
    }
}
