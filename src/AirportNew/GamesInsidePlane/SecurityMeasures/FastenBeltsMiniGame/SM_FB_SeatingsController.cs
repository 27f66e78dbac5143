/*
 * Colors the seat backs and plays each seat's fasten animation. The level controller passes in a
 * list of colors during its Awake and calls FillSeatingsBacksWithColor in its Start. It calls
 * SetSeatingAnimationToFasten whenever a passenger is fastened, both for the random pre-fastened
 * passengers and for player clicks. Seats are matched by index across the inspector lists and the
 * color list.
 */
using UnityEngine;
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.ParametersBetweenScenesManager;
using AirportNew.Character;
using AirportNew.SoundManager;
using FenveFen;
using AirportNew.CommonInterfaces;
using AirportNew.TypeOfDialogEnumContainer.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame;
using Zenject;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// Seatings controller.
    /// </summary>
    public class SM_FB_SeatingsController : MonoBehaviour,
                                            I_SM_FB_SeatingsControllerExportParams,
                                            I_SM_FB_SeatingsControllerGettersSetters,
                                            I_SM_FB_SeatingsController
    {
        // [ Inspector fields ]
        /// <summary>
        /// All animators of all seatins.
        /// </summary>
        [SerializeField]
        private List<Animator> _animatorsSeatings;

        /// <summary>
        /// All backgrounds for all seatings.
        /// </summary>
        [SerializeField]
        private List<SpriteRenderer> _seatingsBacks;

        /// <summary>
        /// Starts empty, so filling colors before SetColorsEnumsExport does nothing. Once set, it
        /// refers to the caller's list.
        /// </summary>
        List<ColorsEnum> _colorsEnumsExport = new List<ColorsEnum>();

        ColorSetterHandler _colorSetHandler;



        void Awake()
        {
            InitVariables();
        }



        void Start()
        {
            AssertVariables();
        }
	


        private void AssertVariables()
        {

        }



        public void SetColorsEnumsExport(List<ColorsEnum> colorsEnum)
        {
            _colorsEnumsExport = colorsEnum;
        }



        public List<Animator> GetAnimatorsSeatings()
        {
            return _animatorsSeatings;
        }

        
        
        /// <summary>
        /// The loop is bounded by the color list, not by _seatingsBacks. _seatingsBacks therefore
        /// needs at least as many entries as there are colors, or indexing throws.
        /// </summary>
        public void FillSeatingsBacksWithColor()
        {
            for (int i = 0;
                 i < _colorsEnumsExport.Count;
                 i++)
            {
                // The handler is given the back first and then the color for the same index.
                _colorSetHandler.SetSpriteRender(_seatingsBacks[i]);
                _colorSetHandler.SetColor(_colorsEnumsExport[i]);
            }
        }



        /// <summary>
        /// Set seating animation to fasten. This method should
        /// be called after specific signal, witch invoke when
        /// passenger set belts on his self.
        /// </summary>
        public void SetSeatingAnimationToFasten(int indexOfPassenger)
        {
            // The index has to be within _animatorsSeatings. The same value is used for the
            // passenger, so both lists must follow the same seat order.
            _animatorsSeatings[indexOfPassenger].SetTrigger("needLock");
        }



        /// <summary>
        /// Runs in Awake, so the handler exists before the level controller's Start asks for
        /// colors.
        /// </summary>
        private void InitVariables()
        {
            _colorSetHandler = new ColorSetterHandler();
        }


    }
}
