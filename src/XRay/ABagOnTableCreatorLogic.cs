/*
 * Builds the visible bag on the table. A caller first stores a color and a size type with
 * SetBagParametrs, then calls SetPrefabOfBag, which creates a copy of the prefab chosen by color
 * and rescales it by type. The copy stays in prefab until it is read back or destroyed. Subclasses
 * supply SetItem.
 */
namespace XRay
{
    using AirportEnums;
    using TypeOfBagsEnum = AirportEnums.TypeOfBagsEnum;
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class ABagOnTableCreatorLogic
    {
        #region Variables
        protected GameObject bagOnTrack;
        protected GameObject pointOfRespaun;
        protected GameObject prefab;
        private TypeOfBagsEnum.TypeOfBagsEnum typeOfBag;
        private ColorEnums colorOfBag;
        #endregion

        public abstract void SetItem();

        #region Constructors

        public ABagOnTableCreatorLogic(GameObject pointOfRespaun)
        {
            this.pointOfRespaun = pointOfRespaun;
        }

        #endregion

        #region Methods

        public void SetBagParametrs(ColorEnums colorOfBag, TypeOfBagsEnum.TypeOfBagsEnum typeOfBag)
        {
            this.colorOfBag = colorOfBag;
            this.typeOfBag = typeOfBag;
        }

        public void SetPrefabOfBag(List<GameObject> prefabs)
        {
            // The color's integer value indexes the list, so prefabs must be ordered like
            // ColorEnums. Types other than Large and Normal keep the prefab's own scale.
            prefab = UnityEngine.Object.Instantiate(prefabs[(int)colorOfBag]);

            // Logic of setting scale of bigger bag
            if (typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Large)
            {
                prefab.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            }
            // Logic of setting scale of smaller bag
            if (typeOfBag == TypeOfBagsEnum.TypeOfBagsEnum.Normal)
            {
                prefab.transform.localScale = new Vector3(1.03f, 1.03f, 1.03f);
            }
        }

        public GameObject GetPrefabOfBag()
        {
            return prefab;
        }

        /// <summary>
        /// Only the latest instance is held in prefab, so this removes only that one.
        /// </summary>
        public void DestroyCurrentBagOnTable()
        {
            UnityEngine.GameObject.Destroy(prefab);
        }

        #endregion
    }
}
