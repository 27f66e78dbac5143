/*
 * Builds the per-seat data for the seating mini game. Each of six seats gets a shuffled color and
 * an alternating row, and there are three fixed walk-to positions. OnAwake must run first to
 * allocate the arrays and fill the positions. SetColorsAndRowToChairs then fills the arrays, and
 * each further call reshuffles the colors. GetColorsAndRowsData wraps the arrays and the position
 * list in a DataSalonContainer.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using PassengerSeatingMiniGameEnum = AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.CommonInterfaces.Shufle;
using AirportNew.Shaffle;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassangersSeatingsMiniGameColAndRowSetterController : ABaseController, IAwakable,
        IPassangersSeatingsMiniGameColAndRowSetterController
    {
        private ColorsEnum[] _colors;
        private PassengerSeatingMiniGameEnum.RowsEnum[] _rowsIndexes;
        private List<Vector2> _positionsGoToChair;

        public override void AssertVariables()
        {
            
        }
        
        public void OnAwake()
        {
            // Six is the seat count, and SetChairsRow and SetChairsColor repeat it, so all three
            // places must change together.
            var size = 6;
            _colors = new ColorsEnum[size];
            _rowsIndexes = new PassengerSeatingMiniGameEnum.RowsEnum[size];
            _positionsGoToChair = new List<Vector2>();
            FillPositionsGoToChairContainer();
        }

        public void SetColorsAndRowToChairs()
        {
            SetChairsColor();
            SetChairsRow();
        }

        public DataSalonContainer GetColorsAndRowsData()
        {
            return new DataSalonContainer(_colors, _rowsIndexes, _positionsGoToChair);
        }

        private void SetChairsRow()
        {
            var size = 6;
            for (var i = 0; i < size; i++)
            {
                // Even indexes go to the far row and odd indexes to the close row, so seats 0, 2
                // and 4 are far and 1, 3 and 5 are close.
                if (i % 2 == 0)
                {
                    _rowsIndexes[i] = PassengerSeatingMiniGameEnum.RowsEnum.FAR_CAMERA_ROW;
                }
                else
                {
                    _rowsIndexes[i] = PassengerSeatingMiniGameEnum.RowsEnum.CLOSE_CAMERA_ROW;
                }
            }
        }

        private void SetChairsColor()
        {
            IShulfleArray<int> shulfle = new ShufleHadler<int>();
            var size = 6;
            // The array starts as 0 to 5 and is shuffled in place. Each resulting int is then cast
            // to the ColorsEnum member with that underlying value.
            var array = new int[size];
            for (var i = 0; i < size; i++)
            {
                array[i] = i;
            }
            
            shulfle.ShufleArray(array);

            for (var i = 0; i < size; i++)
            {
                _colors[i] = (ColorsEnum) array[i];
            }
        }

        private void FillPositionsGoToChairContainer()
        {
            // These are three fixed points that all share y = -3.11, against six seats, and they
            // are added only once from OnAwake.
            _positionsGoToChair.Add(new Vector2(-2.06f,-3.11f));
            _positionsGoToChair.Add(new Vector2(1.6499999f,-3.11f));
            _positionsGoToChair.Add(new Vector2(5.23f ,-3.11f));
        }
    }
}
