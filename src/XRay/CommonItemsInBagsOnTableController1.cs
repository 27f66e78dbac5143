/*
 * Places one common item prefab into the current bag on the table and later fades it.
 * SetCommonItem must run before FadeItemInBagOnTableAndGetItTime, because only SetCommonItem
 * assigns the ItemInBagOnTable component that the fade uses. A second call replaces both the
 * stored instance and the component.
 */
using UnityEngine;
using UnityEngine.UI;
using AirportEnums;
using System.Collections.Generic;


namespace XRay
{
    public class CommonItemsInBagsOnTableController1 : ServiceLocator.AServices1
    {
        private const int saber = 0;
        private const int pistol = 1;
        private const int numberOfPrefabsInList = 2;

        [SerializeField]
        private List<GameObject> listOfCommonItemsInBagOnTablePrefabs;

        private GameObject prefabObCommonItem;

        [SerializeField]
        private GameObject bottleOnTable;

        private ItemInBagOnTable itemInBagOnTable;

        public CommonItemsInBagsOnTableController1()
        {
            
        }

        public void SetCommonItem(string nameOfForbiddenItem, GameObject bagOnTable)
        {
            // Only the exact name "saberOfPirat" selects the prefab at index 0. Every other name,
            // null included, gets the prefab at index 1, so the list needs at least two entries.
            if (nameOfForbiddenItem == "saberOfPirat")
            {
                prefabObCommonItem = Object.Instantiate(listOfCommonItemsInBagOnTablePrefabs[saber]);
            }
            else
            {
                prefabObCommonItem = Object.Instantiate(listOfCommonItemsInBagOnTablePrefabs[pistol]);

            }

            itemInBagOnTable = prefabObCommonItem.GetComponent<ItemInBagOnTable>();

            prefabObCommonItem.transform.SetParent(bagOnTable.transform);

            // Set after parenting, so the -0.69 x offset is measured from the bag's origin.
            prefabObCommonItem.transform.localPosition = new Vector3(-0.69f, 0, 0);
        }
        
        /// <summary>
        /// Starts the fade on the last placed item and returns its duration to the caller.
        /// </summary>
        public float FadeItemInBagOnTableAndGetItTime()
        {
            itemInBagOnTable.FadeCommonItem();
            return itemInBagOnTable.GetTimeToFade();
        }

        public void ActivateBottleWithWaterOnTable()
        {
            bottleOnTable.SetActive(true);
        }

        protected override void AssertVariables()
        {
           
        }

        protected override void InitAwake()
        {
        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<CommonItemsInBagsOnTableController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<CommonItemsInBagsOnTableController1>();
        }
    }
}
