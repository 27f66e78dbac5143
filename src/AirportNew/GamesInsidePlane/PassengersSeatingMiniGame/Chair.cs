/*
 * Represents a seat that stores its backrest color and its row, and recolors its backrest sprite.
 * OnAwake must run before SetColor, because it creates the color handler that SetColor uses. The
 * stored color changes only through SetColor.
 */
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class Chair: MonoBehaviour , IAssertable
                                      , IAwakable
                                      , IColorReturnable
                                      , IColorSettable
    {
        #region Variables
        /// <summary>
        /// Holds the enum's default value until SetColor runs.
        /// </summary>
        private ColorsEnum _backrestColor;


        [SerializeField]
        private SpriteRenderer _spriteOfBackrest;

        private RowsEnum _row;
        private ColorSetterHandler _colorHandler;

        #endregion

        #region Constructors
        public Chair() { }

        #endregion

        #region UnityMethods


        #endregion

        #region CommonImplementMethods
        public void OnAwake()
        {
            AssertVariables();
            InitVariables();
        }
        
        public void AssertVariables()
        {

        }
        #endregion

        #region UsualMethods
        /// <summary>
        /// The color is stored before it is applied, so GetColor returns the last color set here
        /// and never reads it back from the sprite. Calling this before OnAwake fails, because
        /// _colorHandler is still null.
        /// </summary>
        public void SetColor(ColorsEnum color)
        {
            _backrestColor = color;
            _colorHandler.SetColor(color);
        }

        public void SetRow(RowsEnum row)
        {
            _row = row;
        }

        public ColorsEnum GetColor()
        {
            return _backrestColor;
        }

        public RowsEnum GetRow()
        {
            return _row;
        }

        #endregion

        #region Initializations
        private void InitVariables()
        {
            _colorHandler = new ColorSetterHandler(_spriteOfBackrest);
        }
        #endregion

    }
}
