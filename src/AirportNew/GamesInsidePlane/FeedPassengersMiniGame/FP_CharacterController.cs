/*
 * The characters of the feeding scene: seats the passengers by the names the seating scene left (in the
 * order of the chair points), shows their joy or sadness by chair index, and walks the stewardess with her
 * trolley along the aisle, from one end to the other and back; when a walk ends the products may change.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums.States;
using AirportNew.Character;
using AirportNew.CommonInterfaces;
using AirportNew.PassangersSeatingsMiniGame.Character;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class FP_CharacterController : MonoBehaviour, IAwakable, IFP_CharacterController
    {
        [SerializeField] private FeedingStewardess _stewardess;
        [SerializeField] private List<ACharacter> _passengers;
        [SerializeField] private List<Transform> _chairsPointsForPassengers;
        [Header("=====Stewardess walk=====")]
        [SerializeField] private Transform _endOfWalk;
        [SerializeField] private Transform _outOfCamera;
        [SerializeField] private float _timeOfWalk;

        /// <summary>
        /// Passenger names in the order of the chair points; SitPassengers reads it.
        /// </summary>
        private List<string> _namesOfPassengersExport = new List<string>();
        /// <summary>
        /// Start X of the stewardess, recorded in OnAwake; the walk back returns to it.
        /// </summary>
        private float _startOfWalkX;
        private bool _isWalkingForward;
        /// <summary>
        /// Set to true when a walk ends and cleared by the caller through SetCantChangeProducts.
        /// </summary>
        private bool _isCanChangeProducts;

        public void OnAwake()
        {
            _startOfWalkX = _stewardess.transform.position.x;
            _isWalkingForward = true;
            _isCanChangeProducts = false;
        }

        public ACharacter GetStewardess()
        {
            return _stewardess;
        }

        public void SetNamesOfPassengersExport(List<string> namesOfPassengers)
        {
            _namesOfPassengersExport = namesOfPassengers;
        }

        /// <summary>
        /// Places each named passenger on the chair point with the same index as its name and
        /// rebuilds _passengers in that order, so later indexes match chairs. Example: names
        /// ["B","A"] put B on point 0 and A on point 1, and B becomes index 0. Passengers with no
        /// name in the list leave the list and stay where they are. There must be at least as many
        /// chair points as names.
        /// </summary>
        public void SitPassengers()
        {
            var tempPassangerList = new List<ACharacter>();
            for (int i = 0; i < _namesOfPassengersExport.Count; i++)
            {
                for (int j = 0; j < _passengers.Count; j++)
                {
                    if (_passengers[j].name == _namesOfPassengersExport[i])
                    {
                        tempPassangerList.Add(_passengers[j]);
                        _passengers[j].transform.position = _chairsPointsForPassengers[i].position;
                        _passengers[j].ChangeStateBehaviour(StateEnum.IDLE_SEAT_STATE);
                    }
                }
            }
            _passengers = tempPassangerList;
        }

        /// <summary>
        /// The index counts in the seated order set by SitPassengers.
        /// </summary>
        public void SetJoyAnimOfCharacter(int index)
        {
            _passengers[index].ChangeStateBehaviour(StateEnum.JOY_STATE);
        }

        public void SetSadAnimOfCharacter(int index)
        {
            _passengers[index].ChangeStateBehaviour(StateEnum.BECOME_SAD);
        }

        public float TakeStewardessHandOnTrolley()
        {
            // A fixed 0.5 s that the caller waits before its next step.
            float time = 0.5f;
            _stewardess.ChangeStateBehaviour(StateEnum.TAKE_ITEM_STATE);
            return time;
        }

        public float TakeStewardessHandOffTrolley()
        {
            float time = 0.5f;
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_STATE);
            return time;
        }

        public float StartMoveStewardess()
        {
            // Walks alternate: the first call goes to _endOfWalk and the next goes back to the
            // start X. The direction flips when the walk is called, not when it arrives.
            float targetX = _isWalkingForward ? _endOfWalk.position.x : _startOfWalkX;
            TurnStewardess(targetX);
            _stewardess.ChangeStateBehaviour(StateEnum.MOVE_STATE);
            _stewardess.StartMoveTrolleyAnimat();
            _stewardess.MoveX(_timeOfWalk, targetX, EndOfWalk);
            _isWalkingForward = !_isWalkingForward;
            // Returns 0 so the caller goes on at once; EndOfWalk runs when the move finishes.
            return 0f;
        }

        public float MoveStewardessOutOfCamera()
        {
            TurnStewardess(_outOfCamera.position.x);
            _stewardess.ChangeStateBehaviour(StateEnum.MOVE_STATE);
            _stewardess.StartMoveTrolleyAnimat();
            // No end callback is passed here, so this walk does not allow the products to change.
            // It returns the walk time for the caller to wait.
            _stewardess.MoveX(_timeOfWalk, _outOfCamera.position.x);
            return _timeOfWalk;
        }

        public bool CanChangeProducts()
        {
            return _isCanChangeProducts;
        }

        public void SetCantChangeProducts()
        {
            _isCanChangeProducts = false;
        }

        public void StopStewardess()
        {
            _stewardess.StopAllMoving();
            _stewardess.ChangeStateBehaviour(StateEnum.IDLE_STATE);
        }

        private void EndOfWalk()
        {
            _stewardess.IdleTrolleyAnimat();
            _isCanChangeProducts = true;
        }

        private void TurnStewardess(float targetX)
        {
            // When the target X equals the current X, she faces left.
            if (targetX > _stewardess.transform.position.x)
                _stewardess.SetFacingRight();
            else
                _stewardess.SetFacingLeft();
        }
    }
}
