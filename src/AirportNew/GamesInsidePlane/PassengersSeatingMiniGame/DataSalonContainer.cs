/*
 * Carries the salon layout produced by the color controller: colors, rows, and positions for
 * walking to chairs. The level controller passes it to the chair, character, shelf and prompt
 * controllers.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using AirportNew.AirportEnums;
    using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;

    using System.Collections.Generic;

    using UnityEngine;

    public struct DataSalonContainer
    {
        private ColorsEnum[] _colors;
        private RowsEnum[] _rows;
        private List<Vector2> _positionsGoToChair;

        public DataSalonContainer(ColorsEnum[] colors, RowsEnum[] rows, List<Vector2> positionsGoToChair)
        {
            _colors = colors;
            _rows = rows;
            _positionsGoToChair = positionsGoToChair;
        }

        /// <summary>
        /// Returns the stored array itself, so a change made by one caller is seen by every holder
        /// of this container. A default-constructed value returns null here and from the other
        /// getters.
        /// </summary>
        public ColorsEnum[] GetColors()
        {
            return _colors;
        }

        public RowsEnum[] GetRows()
        {
            return _rows;
        }

        public List<Vector2> GetPositions()
        {
            return _positionsGoToChair;
        }
    }
}
