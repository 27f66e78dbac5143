/*
 * Lays out the X-ray view of one bag. It gives the bag object the sprite for its size type, scales
 * it from a per-type table, then fills one or two child sprite slots from the record's image
 * indexes. The constructor fills both scale tables before any bag is set, because every later
 * lookup indexes them by bag type. Item positions come from the bag sprite's and item sprite's
 * bounds plus per-type offsets. Rotations are either a fixed per-type tilt for two named sprites
 * or a small random tilt. currentBag is shared state that every helper reads, so it is set first.
 */
namespace XRay
{
    using AirportEnums;
    using TypeOfBagsEnum = AirportEnums.TypeOfBagsEnum;
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class ASetBagInXRay : ISetBagInXRay1
    {
        #region Variables
        /// <summary>
        /// Written only through SetSpriteToBag and not assigned by the constructor, so a subclass
        /// must set it before that call.
        /// </summary>
        protected SpriteRenderer spriteRendererOfBagInsideXRayScree;
        /// <summary>
        /// Every helper reads typeOfBag and ImageIndexes from this record, so it must be set before
        /// any of them run.
        /// </summary>
        protected BagOnTrackRealization currentBag;
        /// <summary>
        /// X-ray bag object; its first two children are the item slots that get sprites, positions,
        /// scales and rotations.
        /// </summary>
        protected GameObject Bag;
        /// <summary>
        /// Scale applied to each item slot, keyed by bag size type.
        /// </summary>
        protected Dictionary<TypeOfBagsEnum.TypeOfBagsEnum, Vector3> itemScales;
        /// <summary>
        /// Local scale of the bag object itself, keyed by bag size type.
        /// </summary>
        protected Dictionary<TypeOfBagsEnum.TypeOfBagsEnum, Vector3> bagScales;
        protected Dictionary<TypeOfBagsEnum.TypeOfBagsEnum, Vector3> bagPosition;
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
        /// Order matters: InitVariables creates the empty dictionaries that the two Adding methods
        /// then fill, and running them first would touch null dictionaries.
        /// </summary>
        public ASetBagInXRay(GameObject bag, List<Sprite> bagSprites, List<Sprite> spritesInMachine)
        {
            InitVariables(bag, bagSprites, spritesInMachine);

            AddingScaleVectorsForBagItems();
            AddingScaleVectorsForBags();
        }

        #region Methods
        /// <summary>
        /// Entry point; SettingBagsAndItems assigns currentBag again, so calling either one leaves
        /// the same state.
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
        /// The lists are kept by reference, so later changes to the caller's lists are seen here.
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
        /// Umbrella and hat sprites, matched by exact name, get the fixed per-type tilt from
        /// LogicOfGettingRotationDependsOfBagType. Any other sprite gets a random whole-degree tilt
        /// about z.
        /// </summary>
        private void RotateFirstElementInBag(Sprite firstItemInBagSprite, Transform firstItemInBag)
        {
            // Rotating first element inside a bag
            if (firstItemInBagSprite.name == "umbrellaShadow" || firstItemInBagSprite.name == "hatShadow")
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                firstItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
            }
            else
            {
                firstItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                // The integer overload of Random.Range excludes its maximum, so the angle is one
                // of -10 through 10 degrees.
                firstItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
            }
        }

        /// <summary>
        /// Same name rule as RotateFirstElementInBag, applied to the second slot.
        /// </summary>
        private void RotateSecondElementInBag(Sprite secondItemInBagSprite, Transform secondItemInBag)
        {
            // Rotating second element inside a bag
            if (secondItemInBagSprite.name == "umbrellaShadow" || secondItemInBagSprite.name == "hatShadow")
            {
                secondItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                secondItemInBag.rotation = LogicOfGettingRotationDependsOfBagType();
            }
            else
            {
                secondItemInBag.rotation = Quaternion.Euler(0, 0, 0);
                secondItemInBag.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10, 11));
            }
        }

        #endregion

        /// <summary>
        /// Does the whole layout: picks the bag sprite, finds the two slots, scales the bag, then
        /// branches on item count.
        /// </summary>
        public void SettingBagsAndItems(BagOnTrackRealization bagItem)
        {
            int indexOfFirstChildInListOfChild = 0;
            int indexOfSecondChildInListOfChild = 1;
            currentBag = bagItem;

            // Casting the type enum indexes BagSprites; for example, a type whose value is 2 takes
            // the third sprite.
            Bag.GetComponent<SpriteRenderer>().sprite = BagSprites[(int)bagItem.typeOfBag];
            // Read back so the bag sprite's bounds can drive item placement below.
            Sprite currentSpriteOfBagForSettingItems = Bag.GetComponent<SpriteRenderer>().sprite;

            // Getting Transfoms of Bag items inside Scanner x-ray object
            Transform firstItemInBag = Bag.transform.GetChild(indexOfFirstChildInListOfChild);
            // GetChild throws if the bag object has fewer than two children, even when only one
            // item will be shown.
            Transform secondItemInBag = Bag.transform.GetChild(indexOfSecondChildInListOfChild);

            // Setting the size of scaned bag
            LogicOfSetSizeOfBag();

            // Only counts 1 and 2 are handled. Any other length updates just the bag sprite and
            // scale and leaves the slots as the previous bag left them.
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
        /// For Average, Large and Normal, the item sits near the top of the bag: y = bag height -
        /// half item height - offset. For example, an Average bag 2.0 high with an item 0.8 high
        /// gives 2.0 - 0.4 - 0.3 = 1.3. Small and Smallest ignore the item and use half the bag
        /// height. z keeps the slot's current depth. A type matching no branch returns all zeros.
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
                    y: (sprite.bounds.size.y) - ((SpritesInMachine[currentBag.ImageIndexes[0]].bounds.size.y) / 2) - 0.28f,
                    z: firstItemInBag.localPosition.z);
            }
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Small)
            {
                firstItemInBagPosition = new Vector3(
                    x: 0,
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
        /// Shows and places the first slot, then hides the second so an item from an earlier
        /// two-item bag does not stay visible.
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

            RotateFirstElementInBag(firstBagItemSprite, firstItemInBag);

            // Deactivated last, after the first slot is fully set up.
            secondItemInBag.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets both slot sprites, places the first slot with the shared helper, then places the
        /// second relative to the first sprite's bounds.
        /// </summary>
        private void LogicOfGettingSizeAndPlaseOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag, Sprite sprite)
        {
            int indexOfFirstItem = 0;
            int indexOfSecondItem = 1;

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
            firstItemInBag.localPosition = LogicOfSettingFirstItemPositionDependingOfSize(firstItemInBag, sprite);

            // Getting extents of first item in the space of a bag
            var sizeOfBag = Bag.transform.InverseTransformPoint(firstBagItemSprite.bounds.extents);

            // The first sprite's extents are treated as a world point and mapped into the bag's
            // local space. Average divides the resulting y by 0.3 (0.3 becomes 1.0); every other
            // type halves it (0.3 becomes 0.15). x is the first sprite's bounds center, in the
            // sprite's own space, plus a per-type nudge. z is fixed at -1.
            if (currentBag.typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Average)
            {
                secondItemInBag.localPosition = new Vector3(
                    x: firstBagItemSprite.bounds.center.x + 0.05f,
                    y: (sizeOfBag.y / 0.3f),
                    z: -1);
            }
            else
            {
                secondItemInBag.localPosition = new Vector3(
                    x: firstBagItemSprite.bounds.center.x + 0.13f,
                    y: (sizeOfBag.y / 2),
                    z: -1);
            }

            RotateFirstElementInBag(firstBagItemSprite, firstItemInBag);
            RotateSecondElementInBag(secondBagItemSprite, secondItemInBag);
        }

        /// <summary>
        /// Fixed z tilt for umbrella and hat sprites: 10 for Average and Normal, 12 for Large, 47
        /// for Small and 4 for Smallest. The value -1000 remains only if the type matches none of
        /// these.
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
        /// Both slots share one scale per type; for example, Normal gives 0.61 on each axis.
        /// </summary>
        private void LogicOfSettingScaleOfTwoItemsIngBag(Transform firstItemInBag, Transform secondItemInBag)
        {
            firstItemInBag.localScale = itemScales[currentBag.typeOfBag];
            secondItemInBag.localScale = itemScales[currentBag.typeOfBag];
        }

        // Adding scale vector for bag items
        private void AddingScaleVectorsForBagItems()
        {
            // Dictionary.Add throws on a repeated key, so this method and
            // AddingScaleVectorsForBags must run only once per instance, as the constructor does.
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Average, new Vector3(0.48f, 0.56f, 0.52f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Large, new Vector3(0.91f, 0.91f, 0.91f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Normal, new Vector3(0.61f, 0.61f, 0.61f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Small, new Vector3(0.65f, 0.65f, 0.65f));
            itemScales.Add(TypeOfBagsEnum.TypeOfBagsEnum.Smallest, new Vector3(0.6f, 0.6f, 0.6f));
        }

        // Adding scale vector for bags
        private void AddingScaleVectorsForBags()
        {
            // Large keeps unit scale. The other types enlarge the bag object; for example,
            // Smallest scales it by 1.9.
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
