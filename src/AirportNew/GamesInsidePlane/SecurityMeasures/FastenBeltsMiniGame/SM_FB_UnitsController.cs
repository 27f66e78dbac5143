using UnityEngine;
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.ParametersBetweenScenesManager;
using FenveFen;
using System.Linq;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// The controller which is control units
    /// such as: belt buttons, passengers, and so forth.
    /// </summary>
    public class SM_FB_UnitsController : MonoBehaviour,
                                         I_SM_FB_UnitsControllerInitData,
                                         I_SM_FB_UnitsController
    {
        // [ Class Fields ]
        private const int _totalNumberOfUnits = 8;

        int _counterOfFastenUnits;

        /// <summary>
        /// List, which contains a dynamically changed id units.
        /// </summary>
        List<int> _idUnits = new List<int>();

        /// <summary>
        /// Contains data that need to be changed or nessesary.
        /// </summary>
        private SM_FB_ActionsEnumContainer _actionsEnumContainer;

        /// <summary>
        /// Witch like mediator interact with other objects
        /// in scene in different ways.
        /// </summary>
        private SM_FB_Intermediary _intermediary;

        /// <summary>
        /// Contain belt buttons.<br></br>
        /// These are simple GameObjects that have
        /// reference to passenger, with witch you
        /// could interact indirect.
        /// </summary>
        List<SM_FB_BeltButton> _beltButtons 
                    = new List<SM_FB_BeltButton>();



        void Awake()
        {
            InitVariables();
            InitIdUnitsList();
        }



        void Start()
        {
            AssertVariables();
        }



        private void AssertVariables()
        {
        }



        public void InitBeltsButtons(List<SM_FB_BeltButton> beltsButtons)
        {
            _beltButtons = beltsButtons;
        }



        public void InitIntermediary(SM_FB_Intermediary intermediary)
        {
            _intermediary = intermediary;
        }



        public void SetRandomUnitsAsFasten()
        {
            FastenUnits();
        }



        public void IncrementCounterOfFastenUnits()
        {
            _counterOfFastenUnits++;

            if (IsAllUnitsAreFasten())
                ActionsOnAllUnitsAreFasten();
        }



        private void InitVariables()
        {
            _actionsEnumContainer = new SM_FB_ActionsEnumContainer();
        }



        /// <summary>
        /// Initialize list of id units.
        /// 
        /// <b>This list used in methods</b>
        /// <see cref="SM_FB_UnitsController.ShuffleIdUnitsList"/>
        /// </summary>
        private void InitIdUnitsList()
        {
            for (int i = 0; i < _totalNumberOfUnits; i++)
                _idUnits.Add(i);
        }

        /// <summary>
        /// Fasten units (set them to fasten state).
        /// </summary>
        private void FastenUnits()
        {
            ShuffleIdUnitsList();  // Shuffle all id's.
            SetUnitsToFastenState(3);
            SetUnitsToUnfastenStateStartFron(3);

            RecountFastenUnits();
        }



        /// <summary>
        /// Call method to shuffle id units in random order.
        /// </summary>
        private void ShuffleIdUnitsList()
        {
            var shuffled = FenveFen.Utils.Shuffle<int>(_idUnits);

            _idUnits = shuffled;
        }



        /// <summary>
        /// Recount counter of fasten units to update it.
        /// This method could be used after call to 
        /// <see cref="SM_FB_UnitsController.SetUnitsToUnfastenStateStartFron"/>
        /// </summary>
        private void RecountFastenUnits()
        {
            for (int i = 0; i < _totalNumberOfUnits; i++)
            {
                if (IsUnitFasten(i))
                    IncrementCounterOfFastenUnits();
            }
        }



        private bool IsUnitFasten(int indexOfUnit)
        {
            return _beltButtons[indexOfUnit]
                    .GetBeltState() == SM_FB_BeltButton.BeltsStates.FASTEN;
        }



        private bool IsAllUnitsAreFasten()
        {
            return _counterOfFastenUnits == _totalNumberOfUnits;
        }



        private void ActionsOnAllUnitsAreFasten()
        {
            _actionsEnumContainer.SetActionEnum(SM_FB_ActionsEnum
                                                   .ALL_PASSENGERS_ARE_FASTEN);

            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
        }



        private void SetUnitsToFastenState(int numberOfPassengersToFasten)
        {
            for (int i = 0; i < numberOfPassengersToFasten; i++)
            {
                int indexOfButton = _idUnits[i];

                SetBeltButtonAsFasten(indexOfButton);
                SetPassengerAsFasten(indexOfButton);
            }
        }



        private void SetBeltButtonAsFasten(int indexOfButton)
        {
            _beltButtons[indexOfButton].SetBeltButtonAsFasten();
        }



        private void SetUnitsToUnfastenStateStartFron(int indexOfUnitToStart)
        {
            for (int i = indexOfUnitToStart; i < _totalNumberOfUnits; i++)
            {
                int indexOfButton = _idUnits[i];

                SetBeltButtonAsUnfasten(indexOfButton);
            }
        }



        private void SetBeltButtonAsUnfasten(int indexOfButton)
        {
            _beltButtons[indexOfButton].SetBeltButtonAsUnfasten();
        }



        private void SetPassengerAsFasten(int indexOfPassenger)
        {
            _intermediary.FastenBeltOnPassenger(indexOfPassenger);
        }
    }
}
