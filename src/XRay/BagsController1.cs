/*
 * Manages the queue of bags that ride the conveyor. On Awake it fills containerOfLists.bagsOnTrack
 * with four Average bags of random color, flags two of them as forbidden, and takes the first one
 * as the current bag. Each SetCurrentBag call consumes the head of that list, gives it a random
 * size, and pushes it to the bag object on the track, the X-ray screen logic and the table logic.
 * TrackController1 calls SetCurrentBag at each track reset, and the table bag is fetched and
 * destroyed through the logic objects built in InitAwake.
 */
using UnityEngine;
using System.Collections.Generic;

namespace XRay
{
    public class BagsController1 : ServiceLocator.AServices1
    {
        [SerializeField]
        private BagSprites bagSprites;
        [SerializeField]
        private PointsOfRespawnContainer pointsOfRespawnContainer;
        [SerializeField]
        private GameObject bagItem;
        [SerializeField]
        private GameObject bagInsideScreen;
        [SerializeField]
        private ContainerOfLists1 containerOfLists;
        [SerializeField]
        private SpriteRenderer currentImgOfBag;

        /// <summary>
        /// Holds the X-ray screen setter and the table bag logic. It is only built in InitAwake, so
        /// every public method that uses it needs Awake to have run first.
        /// </summary>
        private BagsLogicCreatorContainer bagsLogicCreatorContainer;

        /// <summary>
        /// Size chosen by the most recent SetCurrentBag call. GetTypeOfBags returns it after the
        /// list entry itself has been removed.
        /// </summary>
        private AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum currentTypeOfBag;

        public BagsController1()
        {
            
        }

        public GameObject BagItem
        {
            get { return bagItem; }
        }

        /// <summary>
        /// Consumes element 0 of bagsOnTrack, so the list must hold at least one bag. With the four
        /// added at Awake, four calls succeed, counting the one InitAwake makes itself.
        /// </summary>
        public void SetCurrentBag()
        {
            int collorElementInContainer = 0;
            int minIndex = 0;
            int maxIndex = 2;
            // Random.Range with int arguments excludes the maximum, so this yields 0 or 1. A 0
            // picks Smallest and a 1 picks Average, overriding the Average set in SetBags.
            int indexOfTypeOfBag = Random.Range(minIndex, maxIndex);
            AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum type =
                (AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum)
                (indexOfTypeOfBag == 0
                    ? (int) AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest
                    : (int) AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average);
            currentTypeOfBag = type;
            // A new BagOnTrack component is added to bagItem on each call and given the queued
            // bag's data.
            BagOnTrack bagOnTrackScript = bagItem.AddComponent<BagOnTrack>();
            containerOfLists.bagsOnTrack[collorElementInContainer].typeOfBag = type;
            bagOnTrackScript.SetBagOnTrackRealization(containerOfLists.bagsOnTrack[collorElementInContainer]);
            // The sprite is looked up by the bag's stored color and the size just written into it,
            // so the type must be assigned before this line.
            currentImgOfBag.sprite = bagSprites.GetSprite(containerOfLists.bagsOnTrack[collorElementInContainer].collor, containerOfLists.bagsOnTrack[collorElementInContainer].typeOfBag);
            // Randomized after the sprite lookup and before the bag is handed to the X-ray screen
            // and table logic below.
            containerOfLists.bagsOnTrack[collorElementInContainer].SetRandomIndexes();
            bagsLogicCreatorContainer.bagInXRayScreenSetter.SetBagAndItemsInsideScaner(containerOfLists.bagsOnTrack[collorElementInContainer]);
            bagsLogicCreatorContainer.bagOnTableCreatorLogic.SetBagParametrs(containerOfLists.bagsOnTrack[collorElementInContainer].collor, type);
            // Removing the head last means every step above reads the same entry. The next call
            // then sees what was element 1.
            containerOfLists.bagsOnTrack.RemoveAt(collorElementInContainer);

        }

        /// <summary>
        /// Shows a fixed red Smallest bag on the X-ray screen from a fresh realization, without
        /// reading or changing bagsOnTrack or currentTypeOfBag.
        /// </summary>
        public void FORTEST()
        {
            int counterFortTest = 0;
            BagOnTrackRealization testRealization = new BagOnTrackRealization();
            testRealization.typeOfBag = AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest;
            testRealization.SetRandomIndexes();
            currentImgOfBag.sprite = bagSprites.GetSprite(AirportEnums.ColorEnums.Red, AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Smallest);

            bagsLogicCreatorContainer.bagInXRayScreenSetter.SetBagAndItemsInsideScaner(testRealization); 
        }

        public void CreateBagOnTable()
        {
            bagsLogicCreatorContainer.bagOnTableCreatorLogic.SetPrefabOfBag(containerOfLists.prefabsOfBagsOnTable);
        }

        public GameObject GetCurrentBagFromTable()
        {
            GameObject temporaryBagObject = bagsLogicCreatorContainer.bagOnTableCreatorLogic.GetPrefabOfBag();
            return temporaryBagObject;
        }

        public AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum GetTypeOfBags()
        {
            return currentTypeOfBag;
        }

        /// <summary>
        /// Looks the table bag up again through the table logic and destroys that GameObject.
        /// TrackController1 calls it when a bag leaves after inspection.
        /// </summary>
        public void DestroyCurrentBagFromTable()
        {
            GameObject temporaryBagObject = GetCurrentBagFromTable();
            Object.Destroy(temporaryBagObject);
            temporaryBagObject = null;
        }

        /// <summary>
        /// Adds 4 bags of average type with random colors to the list of bags on the track.
        /// </summary>
        private void SetBags()
        {
            int minIndex = 0;
            int maxIndex = 4;
            for (int i = 0; i < 4; i++)
            {
                BagOnTrackRealization bag = new BagOnTrackRealization();
                // Random.Range(0, 4) gives the values 0 to 3, which are cast straight to
                // ColorEnums, so the enum needs members at those values.
                bag.collor = (AirportEnums.ColorEnums)Random.Range(minIndex, maxIndex);
                bag.typeOfBag = AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum.Average;
                containerOfLists.bagsOnTrack.Add(bag);
            }

        }

        /// <summary>
        /// Get 2 random bag from the list of bags. gets their indexes, make forbidden than delete their indexes from the list of bags
        /// </summary>
        private void SetForbiddenBags()
        {
            int itemIndex = 0;
            int index = 0;
            List<int> indexes = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                indexes.Add(i);
            }
            // Only i = 0 and i = 2 pass the even test, so exactly two distinct bags are flagged.
            // For example, from indexes [0,1,2,3] a first pick of index 2 flags bag 2 and leaves
            // [0,1,3], then a second pick of index 0 flags bag 0. Indexes 0 to 3 assume
            // bagsOnTrack holds these four bags at its start.
            for (int i = 0; i < 4; i++)
            {
                if (i % 2 == 0)
                {
                    index = Random.Range(0, indexes.Count);
                    itemIndex = indexes[index];
                    containerOfLists.bagsOnTrack[itemIndex].IsForbidden = true;
                    indexes.RemoveAt(index);
                }
            }


        }

        protected override void AssertVariables()
        {
        }

        /// <summary>
        /// Order matters here. The logic container must exist and the sprites must be initialized
        /// before SetCurrentBag runs, and SetBags must fill the list before SetForbiddenBags
        /// indexes into it.
        /// </summary>
        protected override void InitAwake()
        {
            bagsLogicCreatorContainer = new BagsLogicCreatorContainer();
            bagsLogicCreatorContainer.bagInXRayScreenSetter = new LogicOfSettingBagInsideXRayScrennHandler(bagInsideScreen, containerOfLists.BagSprites, containerOfLists.SpritesInMachine);
            bagsLogicCreatorContainer.bagOnTableCreatorLogic = new LogicOfBagsOnTableSetting(pointsOfRespawnContainer.pointOfBagsOnTableRespown);
            bagSprites.RunInitProcedures();
            SetBags();
            SetForbiddenBags();
            SetCurrentBag();
        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<BagsController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<BagsController1>();
        }
    }
}
