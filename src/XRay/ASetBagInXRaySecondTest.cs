/*
 * Lays out the X-ray view of one bag. The bag object gets a sprite and scale for its size type,
 * and its first two children show one or two item sprites chosen through the record's image
 * indexes. With one item, the slot is placed from sprite bounds. With two items, Average, Large
 * and Normal use fixed coordinates, and only Small and Smallest compute the first slot's position.
 * Rotation gives umbrella and hat sprites a per-type tilt, towel and swimsuit sprites fixed angles
 * in certain sizes, and all other sprites a small random tilt. Both scale tables are filled once
 * in the constructor, and currentBag is set before any helper runs.
 */
namespace XRay
{
    using System.Collections.Generic;
    using UnityEngine;
    using AirportEnums;
    using TypeOfBagsEnum = AirportEnums.TypeOfBagsEnum;
    public abstract class ASetBagInXRaySecondTest : ISetBagInXRay1
    {
        #region Variables
        /// <summary>
        /// Written only through SetSpriteToBag and not assigned by the constructor, so a subclass
        /// must set it before that call.
        /// </summary>
        protected SpriteRenderer spriteRendererOfBagInsideXRayScree;
        /// <summary>
        /// Shared by every helper through typeOfBag and ImageIndexes; it must be set before they
        /// run.
        /// </summary>
        protected BagOnTrackRealization currentBag;
        /// <summary>
        /// X-ray bag object whose first two children are the item slots.
        /// </summary>
        protected GameObject Bag;
        /// <summary>
        /// Scale for each item slot, keyed by bag size type.
        /// </summary>
        protected Dictionary<AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum, Vector3> itemScales;
        /// <summary>
        /// Local scale of the bag object, keyed by bag size type.
        /// </summary>
        protected Dictionary<AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum, Vector3> bagScales;
        protected Dictionary<AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum, Vector3> bagPosition;
        /// <summary>
        /// Indexed by the bag type's integer value, so its order must match the enum.
        /// </summary>
        protected List<Sprite> BagSprites;
        /// <summary>
        /// Indexed by entries of ImageIndexes to get each item's sprite.
        /// </summary>
        protected List<Sprite> SpritesInMachine;
        #endregion

        /// <summary>
        /// InitVariables must run first, because it creates the dictionaries that the two Adding
        /// methods fill.
        /// </summary>
        public ASetBagInXRaySecondTest(GameObject bag, List<Sprite> bagSprites, List<Sprite> spritesInMachine)
        {
            InitVariables(bag, bagSprites, spritesInMachine);

            AddingScaleVectorsForBagItems();
            AddingScaleVectorsForBags();
        }

        #region Methods
        /// <summary>
        /// Entry point; SettingBagsAndItems assigns currentBag again, so both paths leave the same
        /// state.
        /// </summary>
        public void SetBagAndItemsInsideScaner(BagOnTrackRealization bagItem)
        {
            currentBag = bagItem;
            SettingBagsAndItems(bagItem);
        }

        public void SetSpriteToBag(Sprite sprite)
        {
            spriteRendererOfBagInsideXRayScree.sprite = sprite;
        }

        /// <summary>
        /// The lists are kept by reference, so the caller's later changes are seen here.
        /// </summary>
        private void InitVariables(GameObject bag, List<Sprite> bagSprites, List<Sprite> spritesInMachine)
        {
            Bag = bag;
            BagSprites = bagSprites;
            SpritesInMachine = spritesInMachine;

            itemScales = new Dictionary<TypeOfBagsEnum.TypeOfBagsEnum, Vector3>();
            bagScales = new Dictionary<TypeOfBagsEnum.TypeOfBagsEnum, Vector3>();
        }
        #endregion


        #region ChildLogic

        /// <summary>
        /// Names are matched exactly, and the first matching branch wins. Umbrella and hat get the
        /// per-type tilt in any size. Swimsuit and towel get fixed angles only in a Normal bag.
        /// Everything else is tilted at random.
        /// </summary>
        private void RotateFirstElementInBag(Sprite firstItemInBagSprite, Transform firstItemInBag)
        {
            // Rotating first element inside a bag
            if (firstItemInBagSprite.name == "umbrellaShadow" || firstItemInBagSprite.name == "hatShadow")
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                firstItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
            }
            else if(firstItemInBagSprite.name == "swimsuitShadow" && currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                // A swimsuit in a Normal bag is turned a fixed 40 degrees; in any other size it
                // falls to the random branch.
                firstItemInBag.rotation = Quaternion.Euler(0,0,40);
            }
            else if (firstItemInBagSprite.name == "towelShadow" && currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                // A towel in a Normal bag is turned 110 degrees; in other sizes it is tilted at
                // random here.
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 110);
            }
            else
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                // The integer Random.Range excludes its maximum, so the angle is one of -10
                // through 10 degrees.
                firstItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
            }
        }

        /// <summary>
        /// Delegating means both slots follow the same name and size rules, including the swimsuit
        /// and towel cases.
        /// </summary>
        private void RotateSecondElementInBag(Sprite secondItemInBagSprite, Transform secondItemInBag)
        {
            RotateFirstElementInBag(secondItemInBagSprite, secondItemInBag);
        }

        #endregion

        /// <summary>
        /// Does the whole layout: bag sprite, slot lookup, bag scale, then placement by item count.
        /// </summary>
        public void SettingBagsAndItems(BagOnTrackRealization bagItem)
        {
            int indexOfFirstChildInListOfChild = 0;
            int indexOfSecondChildInListOfChild = 1;
            currentBag = bagItem;

            // Casting the type enum indexes BagSprites; for example, value 2 takes the third
            // sprite.
            Bag.GetComponent<SpriteRenderer>().sprite = BagSprites[(int)bagItem.typeOfBag];
            Sprite currentSpriteOfBagForSettingItems = Bag.GetComponent<SpriteRenderer>().sprite;

            // Getting Transfoms of Bag items inside Scanner x-ray object
            Transform firstItemInBag = Bag.transform.GetChild(indexOfFirstChildInListOfChild);
            // GetChild throws if the bag object has fewer than two children, even for a one-item
            // bag.
            Transform secondItemInBag = Bag.transform.GetChild(indexOfSecondChildInListOfChild);

            // Setting the size of scaned bag
            LogicOfSetSizeOfBag();

            // Only counts 1 and 2 are handled. Other lengths update just the bag sprite and scale
            // and leave the slots untouched.
            switch (currentBag.ImageIndexes.Length)
            {
                // In if we have one item in bag
                case 1:
                    // Setting sacle of first item
                    LogicOfSettingScaleOfOneItemIngBag(firstItemInBag);
                    // Setting position of it
                    LogicOfGettingSizeAndPlaseOfOneItemIngBag(
                        firstItemInBag,
                        secondItemInBag,
                        currentSpriteOfBagForSettingItems);
                    break;
                // In case if we have two items in bag
                case 2:
                    // Setting sacle of first and second item
                    LogicOfSettingScaleOfTwoItemsIngBag(firstItemInBag, secondItemInBag);
                    // Setting position of items inside bag
                    LogicOfGettingSizeAndPlaseOfTwoItemsIngBag(
                        firstItemInBag,
                        secondItemInBag,
                        currentSpriteOfBagForSettingItems);
                    break;
            }
        }

        #region Children logic


        /// <summary>
        /// For Average, Large and Normal: y = bag height - half item height - offset. For example,
        /// a Normal bag 2.0 high with an item 0.8 high gives 2.0 - 0.4 - 0.2 = 1.4. Small uses half
        /// the bag height with x at 0.06. Smallest uses half the height minus 0.1, with x at -0.09.
        /// z keeps the slot's depth. An unmatched type returns all zeros.
        /// </summary>
        private Vector3 LogicOfSettingFirstItemPositionDependingOfSize(Transform firstItemInBag, Sprite sprite)
        {
            Vector3 firstItemInBagPosition = Vector3.zero;

            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Average)
            {
                firstItemInBagPosition = new Vector3(
                    x: -0.12f,
                    y: (sprite.bounds.size.y) - ((SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y) / 2) - 0.3f,
                    z: firstItemInBag.localPosition.z);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Large)
            {
                firstItemInBagPosition = new Vector3(
                    x: -0.42f,
                    y: (sprite.bounds.size.y) - ((SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y) / 2) - 0.45f,
                    z: firstItemInBag.localPosition.z);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                firstItemInBagPosition = new Vector3(
                    x: -0.15f,
                    y: (sprite.bounds.size.y) - ((SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y) / 2) - 0.2f,
                    z: firstItemInBag.localPosition.z);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Small)
            {
                firstItemInBagPosition = new Vector3(
                    x: 0.06f,
                    y: (sprite.bounds.size.y / 2),
                    z: firstItemInBag.localPosition.z);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
            {
                float yUptate = -0.1f;
                float xUpdate = -0.09f;
                firstItemInBagPosition = new Vector3(
                    x: xUpdate,
                    y: (sprite.bounds.size.y / 2) + yUptate,
                    z: firstItemInBag.localPosition.z);
            }

            return firstItemInBagPosition;
        }

        /// <summary>
        /// The one-item rotation is written inline rather than through RotateFirstElementInBag, so
        /// it has its own towel rule. A swimsuit or a towel in a Normal bag gets a random tilt
        /// here.
        /// </summary>
        private void LogicOfGettingSizeAndPlaseOfOneItemIngBag(Transform firstItemInBag, Transform secondItemInBag, Sprite sprite)
        {
            // We should set true and false on child gameobjects, bacause we have only one item in bags
            firstItemInBag.gameObject.SetActive(true);

            Sprite bagItemSprite = SpritesInMachine[currentBag.ImageIndexes[0]];
            firstItemInBag.GetComponent<SpriteRenderer>().sprite = bagItemSprite;
            var firstBagItemSprite = bagItemSprite;

            // Setting concrete position of item depending of element
            firstItemInBag.localPosition = LogicOfSettingFirstItemPositionDependingOfSize(firstItemInBag, sprite);

            // Rotating only created towel not to stand out of the border of the bag
            // Rotating first element inside a bag
            if (firstBagItemSprite.name == "umbrellaShadow" || firstBagItemSprite.name == "hatShadow")
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                firstItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
            }
            else if(firstBagItemSprite.name == "towelShadow" && currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
            {
                // A towel in a Smallest bag is turned 310 degrees, which is 50 degrees clockwise.
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 310);
            }
            else
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                // Random whole-degree tilt from -10 through 10.
                firstItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
            }

            // Hidden so an item from an earlier two-item bag does not remain visible.
            secondItemInBag.gameObject.SetActive(false);
        }

        /// <summary>
        /// Two-item layout. Average, Large and Normal get hard-coded positions for both slots.
        /// Small and Smallest get only the first slot placed by the helper, so their second slot
        /// keeps whatever local position it already had.
        /// </summary>
        private void LogicOfGettingSizeAndPlaseOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag, Sprite sprite)
        {
            int indexOfFirstItem = 0;
            int indexOfSecondItem = 1;

            if(currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Average)
            {
                // Fixed coordinates ignore sprite sizes. A z of 0 for the first slot and -1 for
                // the second keeps them at different depths.
                firstItemInBag.localPosition = new Vector3(-0.19f, -0.78f, 0);
                secondItemInBag.localPosition = new Vector3(-0.10f, 0.61f, -1);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Large)
            {
                firstItemInBag.localPosition = new Vector3(-0.42f, -0.93f, 0);
                secondItemInBag.localPosition = new Vector3(0.02f, 0.82f, -1);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                firstItemInBag.localPosition = new Vector3(-0.15f, 0.51f, 0);
                secondItemInBag.localPosition = new Vector3(0.05f, 0.54f, -1);
            }

            firstItemInBag.gameObject.SetActive(true);
            secondItemInBag.gameObject.SetActive(true);

            // Setting first item in a bag
            Sprite bagItemSprite = SpritesInMachine[currentBag.ImageIndexes[indexOfFirstItem]];
            firstItemInBag.GetComponent<SpriteRenderer>().sprite = bagItemSprite;
            var firstBagItemSprite = bagItemSprite;

            // Setting second item in a bag
            bagItemSprite = SpritesInMachine[currentBag.ImageIndexes[indexOfSecondItem]];
            secondItemInBag.GetComponent<SpriteRenderer>().sprite = bagItemSprite;
            var secondBagItemSprite = bagItemSprite;

            // Setting concrete position of item depending of element
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Small || currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
            {
                // Placed after the sprites are assigned. The other three sizes already got fixed
                // positions above, so only these two are computed.
                firstItemInBag.localPosition = LogicOfSettingFirstItemPositionDependingOfSize(firstItemInBag, sprite);
            }

            // Both slots use the shared name and size rotation rule, so a towel in a Normal bag is
            // turned 110 degrees here.
            RotateFirstElementInBag(firstBagItemSprite, firstItemInBag);
            RotateSecondElementInBag(secondBagItemSprite, secondItemInBag);
        }

        /// <summary>
        /// Tilt about z for umbrella and hat sprites: 10 for Average and Normal, 12 for Large, 47
        /// for Small and 4 for Smallest. -1000 remains only for a type matching none of these.
        /// </summary>
        private Quaternion LogicOfGettingRotationDependsOfBagType()
        {
            float noChange = 0;
            float defaultRotation = 0;
            float defaultUpdate = -1000;

            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Average)
            {
                defaultUpdate = 10;
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Large)
            {
                defaultUpdate = 12;
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                defaultUpdate = 10;
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Small)
            {
                defaultUpdate = 47;
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Smallest)
            {
                defaultUpdate = 4;
            }
            return GetQuaternion(noChange, defaultRotation, defaultUpdate);
        }

        private Quaternion GetQuaternion(float x, float y, float z)
        {
            return Quaternion.Euler(x, y, z);
        }

        #endregion

        #region Child methods

        /// <summary>
        /// Throws KeyNotFoundException if the type has no entry in bagScales.
        /// </summary>
        private void LogicOfSetSizeOfBag()
        {
            Bag.transform.localScale = bagScales[currentBag.typeOfBag];
        }

        private void LogicOfSettingScaleOfOneItemIngBag(Transform firstItemInBag)
        {
            firstItemInBag.localScale = itemScales[currentBag.typeOfBag];
        }

        /// <summary>
        /// Both slots share one scale per type; for example, Smallest gives 0.48 on each axis.
        /// </summary>
        private void LogicOfSettingScaleOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag)
        {
            firstItemInBag.localScale = itemScales[currentBag.typeOfBag];
            secondItemInBag.localScale = itemScales[currentBag.typeOfBag];
        }

        // Adding scale vector for bag items
        private void AddingScaleVectorsForBagItems()
        {
            // Normal items are scaled 0.56 and Smallest items 0.48. Add throws on a repeated key,
            // so the constructor fills this table only once.
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Average, new Vector3(0.48f, 0.56f, 0.52f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Large, new Vector3(0.91f, 0.91f, 0.91f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Normal, new Vector3(0.56f, 0.56f, 0.56f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Small, new Vector3(0.65f, 0.65f, 0.65f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Smallest, new Vector3(0.48f, 0.48f, 0.48f));
        }

        // Adding scale vector for bags
        private void AddingScaleVectorsForBags()
        {
            // Large keeps unit scale; Smallest enlarges the bag object by 1.9 on each axis.
            bagScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Average, new Vector3(1.64f, 1.34f, 1.35f));
            bagScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Large, Vector3.one);
            bagScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Normal, new Vector3(1.5f, 1.59f, 1.59f));
            bagScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Small, new Vector3(1.5f, 1.5f, 1.5f));
            bagScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Smallest, new Vector3(1.9f, 1.9f, 1.9f));
        }

        #endregion

        #region ExeptionsChekings

        private void AssertVariables()
        {

        }

        #endregion
    }
}
