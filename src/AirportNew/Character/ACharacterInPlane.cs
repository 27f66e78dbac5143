/*
 * Adds salon sorting layers to the character base. Awake builds a map from each
 * SortingSalonLevelEnum value to the ID of the Unity sorting layer named "Salon/" plus that
 * value's name. ChangeSortingLevel then moves every renderer in the serialized list onto the layer
 * picked by an enum value.
 */
using System.Collections.Generic;
using System.Text;
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.Character
{
    public abstract class ACharacterInPlane : ACharacter
    {
        [HideInInspector, SerializeField]
        protected List<SpriteRenderer> _sprRendContainer;
        protected Dictionary<SortingSalonLevelEnum, int> _sortLayersIdContainer;

        protected override void Awake()
        {
            base.Awake();
            InitIDContainerAndFillSortLayers();
        }

        public void ChangeSortingLevel(SortingSalonLevelEnum layer)
        {
            for (int i = 0; i < _sprRendContainer.Count; i++)
            {
                // Throws KeyNotFoundException if the map lacks the layer, so this must run after
                // Awake has filled the map.
                _sprRendContainer[i].sortingLayerID = _sortLayersIdContainer[layer];
            }
        }

        public void InitIDContainerAndFillSortLayers()
        {
            // A fresh dictionary is needed before each fill, because Add throws on a key that is
            // already present.
            _sortLayersIdContainer = new Dictionary<SortingSalonLevelEnum, int>();
            FillSortLayersIdContainer();
        }

        protected void FillSortLayersIdContainer()
        {
            StringBuilder salonPath = new StringBuilder(30);
            salonPath.Append("Salon/");

            int numberOfSymbols = salonPath.Length;
            {
                SortingSalonLevelEnum level;
                int lengthOfSortLayers = System.Enum.GetValues(typeof(SortingSalonLevelEnum)).Length;
                int layerID;
                for (int i = 0; i < lengthOfSortLayers; i++)
                {
                    // Casting the loop index assumes the enum values run 0, 1, 2 and so on without
                    // gaps.
                    level = (SortingSalonLevelEnum)i;
                    salonPath.Append(level.ToString());

                    layerID = SortingLayer.NameToID(salonPath.ToString());
                    _sortLayersIdContainer.Add(level, layerID);
                    // Trims the builder back to the six-character "Salon/" prefix, so the next
                    // level name is appended to a clean prefix.
                    salonPath.Remove(numberOfSymbols, salonPath.Length - numberOfSymbols);
                }
            }
        }
    }
}
