using UnityEngine;
using System.Collections.Generic;

namespace XRay
{
    public class BagsController1 : ServiceLocator.AServices1
    {
        [SerializeField]
        private BagSprites1 bagSprites;
        [SerializeField]
        private PointsOfRespawnContainer1 pointsOfRespawnContainer;
        [SerializeField]
        private GameObject bagItem;
        [SerializeField]
        private GameObject bagInsideScreen;
        [SerializeField]
        private ContainerOfLists1 containerOfLists;
        [SerializeField]
        private SpriteRenderer currentImgOfBag;

        private BagsLogicCreatorContainer1 bagsLogicCreatorContainer;

        private AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1 currentTypeOfBag;

        public BagsController1()
        {
            
        }

        public GameObject BagItem
        {
            get { return bagItem; }
        }

        public void SetCurrentBag()
        {
            int collorElementInContainer = 0;
            int minIndex = 0;
            int maxIndex = 2;
            int indexOfTypeOfBag = Random.Range(minIndex, maxIndex);
            AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1 type =
                (AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1)
                (indexOfTypeOfBag == 0
                    ? (int) AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1.Smallest
                    : (int) AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1.Average);
            currentTypeOfBag = type;
            BagOnTrack1 bagOnTrackScript = bagItem.AddComponent<BagOnTrack1>();
            containerOfLists.bagsOnTrack[collorElementInContainer].typeOfBag = type;
            bagOnTrackScript.SetBagOnTrackRealization(containerOfLists.bagsOnTrack[collorElementInContainer]);
            currentImgOfBag.sprite = bagSprites.GetSprite(containerOfLists.bagsOnTrack[collorElementInContainer].collor, containerOfLists.bagsOnTrack[collorElementInContainer].typeOfBag);
            containerOfLists.bagsOnTrack[collorElementInContainer].SetRandomIndexes();
            bagsLogicCreatorContainer.bagInXRayScreenSetter.SetBagAndItemsInsideScaner(containerOfLists.bagsOnTrack[collorElementInContainer]);
            bagsLogicCreatorContainer.bagOnTableCreatorLogic.SetBagParametrs(containerOfLists.bagsOnTrack[collorElementInContainer].collor, type);
            containerOfLists.bagsOnTrack.RemoveAt(collorElementInContainer);

        }

        public void FORTEST()
        {
            int counterFortTest = 0;
            BagOnTrackRealization1 testRealization = new BagOnTrackRealization1();
            testRealization.typeOfBag = AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1.Smallest;
            testRealization.SetRandomIndexes();
            currentImgOfBag.sprite = bagSprites.GetSprite(AirportEnums.ColorEnums1.Red, AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1.Smallest);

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

        public AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1 GetTypeOfBags()
        {
            return currentTypeOfBag;
        }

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
                BagOnTrackRealization1 bag = new BagOnTrackRealization1();
                bag.collor = (AirportEnums.ColorEnums1)Random.Range(minIndex, maxIndex);
                bag.typeOfBag = AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum1.Average;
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

        protected override void InitAwake()
        {
            bagsLogicCreatorContainer = new BagsLogicCreatorContainer1();
            bagsLogicCreatorContainer.bagInXRayScreenSetter = new LogicOfSettingBagInsideXRayScrennHandler1(bagInsideScreen, containerOfLists.BagSprites, containerOfLists.SpritesInMachine);
            bagsLogicCreatorContainer.bagOnTableCreatorLogic = new LogicOfBagsOnTableSetting1(pointsOfRespawnContainer.pointOfBagsOnTableRespown);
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
