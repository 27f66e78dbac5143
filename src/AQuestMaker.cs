/*
 * Lays out one bag and its contents: QuestInit stores the bag and shows the bag sprite chosen by
 * bag type. It then scales a second object from a per-type table, fills, scales, places and tilts
 * one or two item children, and hides the unused child. The constructor fills both scale tables
 * before any QuestInit, and every helper reads the stored bag, so helpers only work after
 * QuestInit has set it. Sprites go on the object passed first to the constructor, while bag
 * scaling and the conversion used to place a second item use the object passed second. QuestMaker1
 * is the concrete subclass and adds no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using AirportEnums.TypeOfBagsEnum;
using TypeOfBagsEnum1 = AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum;
using GamesWithBags;
using System.Linq;

public abstract class AQuestMaker1: IQuestMaker1
{
    /// <summary>
    /// Set at the start of QuestInit; every helper below reads its bag type and image indexes from
    /// here.
    /// </summary>
    private BagOnTrack currentBag;

    /// <summary>
    /// Receives the bag sprite; its first two children hold the item sprites.
    /// </summary>
    private GameObject Bag;
    /// <summary>
    /// Receives the per-type bag scale and supplies the local space used to place a second item.
    /// </summary>
    private  GameObject bag;
    /// <summary>
    /// Both tables are keyed by bag type and cover the same five types; a type missing from them
    /// makes the indexer throw KeyNotFoundException.
    /// </summary>
    private  Dictionary<TypeOfBagsEnum1, Vector3> itemScales;
    private  Dictionary<TypeOfBagsEnum1, Vector3> bagScales;
    
    private Dictionary<TypeOfBagsEnum1, Vector3> bagPosition;

    /// <summary>
    /// BagSprites is indexed by the bag type's integer value, so its order must follow the enum;
    /// SpritesInMachine is indexed by the bag's image indexes.
    /// </summary>
    private  List<Sprite> BagSprites;
    private  List<Sprite> SpritesInMachine;

    public AQuestMaker1(
        GameObject bag,
        GameObject secondBag,
        List<Sprite> bagSprites,
        List<Sprite> spritesInMachine)
    {
        Bag = bag;
        this.bag = secondBag;
        BagSprites = bagSprites;
        SpritesInMachine = spritesInMachine;

        itemScales = new Dictionary<TypeOfBagsEnum1, Vector3>();
        bagScales = new Dictionary<TypeOfBagsEnum1, Vector3>();
        // Dictionary.Add throws on a repeated key, so each filler runs once, here, before any
        // QuestInit.
        AddingScaleVectorsForBagItems();
        AddingScaleVectorsForBags();
    }

    /// <summary>
    /// Two named sprites get a fixed tilt chosen by bag type; any other gets a random whole-degree
    /// tilt from -10 to 10, because the int Range overload excludes its upper bound of 11.
    /// </summary>
    private void RotateFirstElementInBag(Sprite firstItemInBagSprite, Transform firstItemInBag)
    {
        if (firstItemInBagSprite.name == "obj x-ray_10" ||
            firstItemInBagSprite.name == "obj x-ray_15")
        {
            firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
            firstItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
        }
        else
        {
            firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
            firstItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
        }
    }

    private void RotateSecondElementInBag(Sprite secondItemInBagSprite, Transform secondItemInBag)
    {
        RotateFirstElementInBag(secondItemInBagSprite, secondItemInBag);
    }

    /// <summary>
    /// The bag sprite and scale are set first, then the item count picks a branch. With two image
    /// indexes, both children get a scale, a sprite, a position and a tilt. With zero or more than
    /// two indexes, neither branch runs, and the children keep whatever they showed for the
    /// previous bag.
    /// </summary>
    public void QuestInit(BagOnTrack bagItem)
    {
        int firstIndex = 0;
        int secondIndex = 1;
        currentBag = bagItem;

        Sprite currentBagSprite = BagSprites[(int)bagItem.typeOfBag];
        Bag.GetComponent<SpriteRenderer>().sprite = currentBagSprite;

        Sprite bagSprite = currentBagSprite;
        var firstItemInBag = Bag.transform.GetChild(firstIndex);
        var secondItemInBag = Bag.transform.GetChild(secondIndex);

        LogicOfSetSizeOfBag();
        switch (currentBag.ImageIndexes.Length)
        {
            case 1:
                LogicOfSettingScaleOfOneItemIngBag(firstItemInBag);
                LogicOfGettingSizeAndPlaseOfOneItemIngBag(firstItemInBag, secondItemInBag, bagSprite);
                break;
            case 2:
                LogicOfSettingScaleOfTwoItemsIngBag(firstItemInBag, secondItemInBag);
                LogicOfGettingSizeAndPlaseOfTwoItemsIngBag(firstItemInBag, secondItemInBag, bagSprite);
                break;
        }

    }

    /// <summary>
    /// For Average, Large and Normal, y is the bag sprite's height minus half the item sprite's
    /// height minus a per-type margin. Example for Normal: bag height 2.0 and item height 0.8 give
    /// y = 2.0 - 0.4 - 0.28 = 1.32 at x -0.15. Small and Smallest centre on half the bag height.
    /// The z value is kept from the current local position, and a type outside these five returns
    /// Vector3.zero.
    /// </summary>
    private Vector3 LogicOfSettingFirstItemPositionDependingOfSize(Transform firstItemInBag, Sprite sprite)
    {
        Vector3 newFirstItemPosition = Vector3.zero;
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Average)
        {
            newFirstItemPosition = new Vector3(-0.12f,
                sprite.bounds.size.y - SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y / 2 - 0.3f, firstItemInBag.localPosition.z);
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Large)
        {
            newFirstItemPosition = new Vector3(-0.42f, sprite.bounds.size.y - SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y / 2.0f - 0.45f, firstItemInBag.localPosition.z);
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Normal)
        {
            newFirstItemPosition = new Vector3(-0.15f, sprite.bounds.size.y - SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y / 2.0f - 0.28f, firstItemInBag.localPosition.z);
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Small)
        {
            newFirstItemPosition = new Vector3(0, sprite.bounds.size.y / 2, firstItemInBag.localPosition.z);
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Smallest)
        {
            float XPosition = -0.1f;
            float YPosition = -0.09f;
            // XPosition feeds the y coordinate and YPosition the x coordinate.
            newFirstItemPosition = new Vector3(YPosition, sprite.bounds.size.y / 2 + XPosition, firstItemInBag.localPosition.z);
        }
        return newFirstItemPosition;
    }

    private void LogicOfGettingSizeAndPlaseOfOneItemIngBag(Transform firstItemInBag, Transform secondItemInBag, Sprite sprite)
    {
        firstItemInBag.gameObject.SetActive(true);
        var spriteFirstIndex = SpritesInMachine[currentBag.ImageIndexes[0]];

        firstItemInBag.GetComponent<SpriteRenderer>().sprite = spriteFirstIndex;
        Sprite firstSprite = spriteFirstIndex;
        firstItemInBag.localPosition = LogicOfSettingFirstItemPositionDependingOfSize(firstItemInBag, sprite);

        if (firstSprite.name == "obj x-ray_10" ||
            firstSprite.name == "obj x-ray_15")
        {
            firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
            firstItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
        }
        else
        {
            firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
            firstItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
        }
        // Hiding the second child keeps an item from an earlier two-item bag from showing.
        secondItemInBag.gameObject.SetActive(false);
    }
    
    private void LogicOfGettingSizeAndPlaseOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag, Sprite sprite)
    {
        int firstIndex = 0;
        int secondIndex = 1;
        firstItemInBag.gameObject.SetActive(true);
        secondItemInBag.gameObject.SetActive(true);

        Sprite spriteFirstIndex = SpritesInMachine[currentBag.ImageIndexes[firstIndex]];
        firstItemInBag.GetComponent<SpriteRenderer>().sprite = spriteFirstIndex;
        Sprite firstSprite = spriteFirstIndex;

        spriteFirstIndex = SpritesInMachine[currentBag.ImageIndexes[secondIndex]];
        secondItemInBag.GetComponent<SpriteRenderer>().sprite = spriteFirstIndex;
        Sprite secondSprite = spriteFirstIndex;
        // Only the first item uses the per-type position; the second is placed relative to the
        // first sprite's bounds below.
        firstItemInBag.localPosition = LogicOfSettingFirstItemPositionDependingOfSize(firstItemInBag, sprite);


        // InverseTransformPoint treats the first sprite's extents as a world point, so the result
        // depends on the scaled object's position, scale and rotation. Example: if that gives y
        // 0.7, an Average bag puts the second item at y 0.4 and other types at 0.35, with z -1 in
        // both cases.
        Vector3 scale = bag.transform.InverseTransformPoint(firstSprite.bounds.extents);
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Average)
        {
            secondItemInBag.localPosition = new Vector3(firstSprite.bounds.center.x + 0.05f, scale.y / 1.75f, -1f);
        }
        else
        {
            secondItemInBag.localPosition = new Vector3(firstSprite.bounds.center.x + 0.13f, scale.y / 2, -1f);
        }
        RotateFirstElementInBag(firstSprite, firstItemInBag);
        RotateSecondElementInBag(secondSprite, secondItemInBag);
    }


    /// <summary>
    /// Fixed z angles for the two named sprites, by bag type; a type outside the five keeps the
    /// starting z of -1000.
    /// </summary>
    private Quaternion LogicOfGettingRotationDependsOfBagType()
    {
        float xPosition = 0;
        float yPosition = 0;
        float zPosition = -1000;

        if (currentBag.typeOfBag == TypeOfBagsEnum1.Average)
        {
            zPosition = 10;
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Large)
        {
            zPosition = 12;
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Normal)
        {
            zPosition = 10;
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Small)
        {
            zPosition = 47;
        }
        if (currentBag.typeOfBag == TypeOfBagsEnum1.Smallest)
        {
            zPosition = 4;
        }
        return GetQuaternion(xPosition, yPosition, zPosition);
    }

    private Quaternion GetQuaternion(float x, float y, float z)
    {
        return Quaternion.Euler(x, y, z);
    }

    /// <summary>
    /// Scales the object given as the constructor's second argument, not the one holding the
    /// sprites.
    /// </summary>
    private void LogicOfSetSizeOfBag()
    {
        bag.transform.localScale = bagScales[currentBag.typeOfBag];
    }

    private void LogicOfSettingScaleOfOneItemIngBag(Transform firstItemInBag)
    {
        firstItemInBag.localScale = itemScales[currentBag.typeOfBag];
    }

    private void LogicOfSettingScaleOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag)
    {
        firstItemInBag.localScale = itemScales[currentBag.typeOfBag];
        secondItemInBag.localScale = itemScales[currentBag.typeOfBag];
    }

    private void AddingScaleVectorsForBagItems()
    {
        itemScales.Add(TypeOfBagsEnum1.Average, new Vector3(.48f, .56f, .52f));
        itemScales.Add(TypeOfBagsEnum1.Large, new Vector3(.91f, .91f, .91f));
        itemScales.Add(TypeOfBagsEnum1.Normal, new Vector3(.61f, .61f, .61f));
        itemScales.Add(TypeOfBagsEnum1.Small, new Vector3(.65f, .65f, .65f));
        itemScales.Add(TypeOfBagsEnum1.Smallest, new Vector3(.6f, .6f, .6f));
    }

    private void AddingScaleVectorsForBags()
    {
        bagScales.Add(TypeOfBagsEnum1.Average, new Vector3(1.64f, 1.34f, 1.35f));
        bagScales.Add(TypeOfBagsEnum1.Large, Vector3.one);
        bagScales.Add(TypeOfBagsEnum1.Normal, new Vector3(1.5f, 1.59f, 1.59f));
        bagScales.Add(TypeOfBagsEnum1.Small, new Vector3(1.5f, 1.5f, 1.5f));
        bagScales.Add(TypeOfBagsEnum1.Smallest, new Vector3(1.9f, 1.9f, 1.9f));
    }
}



/// <summary>
/// Concrete type built by XRay1; it passes its four arguments unchanged to the base constructor.
/// </summary>
public class QuestMaker1 : AQuestMaker1
{
    public QuestMaker1(GameObject bag,GameObject secondBag, List<Sprite> bagSprites, List<Sprite> spritesInMachine)
        : base(bag, secondBag, bagSprites, spritesInMachine)
    {
    }
}
