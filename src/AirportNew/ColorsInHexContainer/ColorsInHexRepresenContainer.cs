/*
 * Maps eight ColorsEnum values to fixed hex color strings, each "#" plus eight hex digits, and
 * fills the map once in the constructor. Callers look up a color by its enum value and get back a
 * string, which a separate converter turns into a color.
 */
using AirportNew.AirportEnums;
using AirportNew.CustomAssertation;
using System.Collections.Generic;

namespace AirportNew.ColorsInHexContainer
{
    public class ColorsInHexRepresenContainer
    {
        #region CLASS VARIABLES

        private Dictionary<ColorsEnum, string> _colorsInHexContainer;

        #endregion



        #region CLASS METHODS

        public ColorsInHexRepresenContainer()
        {
            InitAndFillDictionary();
        }

        /// <summary>
        /// This is a plain indexer lookup, so a color that InitAndFillDictionary did not add throws
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public string GetHexColorRepresent(ColorsEnum color)
        {
            var hexColorRepresent = _colorsInHexContainer[color];
            return hexColorRepresent;
        }

        private void InitAndFillDictionary()
        {
            // Dictionary.Add throws on a repeated key, so each enum value can appear only once in
            // this list.
            _colorsInHexContainer = new();
            _colorsInHexContainer.Add(ColorsEnum.ORANGE, "#D96811FF");
            _colorsInHexContainer.Add(ColorsEnum.YELLOW, "#FDEB00FF");
            _colorsInHexContainer.Add(ColorsEnum.GREEN, "#00FF0CFF");
            _colorsInHexContainer.Add(ColorsEnum.BLUE_LIGHT, "#5AC9E3FF");
            _colorsInHexContainer.Add(ColorsEnum.BLUE_DARK, "#3366CCFF");
            _colorsInHexContainer.Add(ColorsEnum.VIOLET, "#D24BF9FF");
            _colorsInHexContainer.Add(ColorsEnum.BLACK, "#000000FF");
            _colorsInHexContainer.Add(ColorsEnum.GRAY, "#A3A3A3FF");
        }

        #endregion
    }
}
