/*
 * Colors the backs of the cabin seats. FillSeatingsBacksWithColor walks the color list set through
 * SetColorsEnumsExport and applies color i to seat back i through one shared ColorSetterHandler.
 */
using System.Collections.Generic;

using UnityEngine;

using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.SecurityMeasures
{
    public class SM_SeatingsController : MonoBehaviour, I_SM_SeatingsControllerExportParams, I_SM_SeatingsController
    {
        #region UNITY INSPECTOR VARIABLES
        [SerializeField] private List<SpriteRenderer> _seatingsBacks;
        #endregion

        #region PRIVATE VARIABLES
        private readonly ColorSetterHandler      _colorSetHandler = new ColorSetterHandler();
        /// <summary>
        /// Empty until SetColorsEnumsExport is called; while it is empty,
        /// FillSeatingsBacksWithColor colors nothing.
        /// </summary>
        private List<ColorsEnum> _colorsEnumsExport = new List<ColorsEnum>();
        #endregion



        #region UNITY METHODS
        private void Start()
        {
            AssertVariables();
        }
        #endregion

        #region INIT
        private void AssertVariables()
        {
        }
        #endregion
        public void SetColorsEnumsExport(List<ColorsEnum> colorsEnum)
        {
            _colorsEnumsExport = colorsEnum;
        }

        public void FillSeatingsBacksWithColor()
        {
            // The loop runs over the colors, so _seatingsBacks needs at least that many entries.
            // The renderer must be set before the color, since SetColor takes no renderer and acts
            // on the one set just before it.
            for(int i = 0; i < _colorsEnumsExport.Count; i++)
            {
                _colorSetHandler.SetSpriteRender(_seatingsBacks[i]);
                _colorSetHandler.SetColor(_colorsEnumsExport[i]);
            }
        }
    }
}
