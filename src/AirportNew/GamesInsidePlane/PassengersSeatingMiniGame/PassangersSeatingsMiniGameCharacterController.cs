/*
 * Drives the passengers and the stewardess through the seating sequence: pick a passenger and walk
 * them out, bring them to the throw spot, throw the bag, walk to the chair, step close, and sit.
 * Each public step returns a duration in seconds, either computed as distance over speed or fixed.
 * Tween-completion callbacks stop the footsteps and set the idle state. MovePassangerFromSceren
 * sets _currentPas, which every later step reads, so that step runs first for each passenger.
 * SetCharactersToChairs and SetPositionToGoToThrowBag supply the chair and throw positions those
 * steps use.
 */
using AirportNew.AirportEnums;
using States = AirportNew.AirportEnums.States;
using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers;
using DG.Tweening;
using FenveFen;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassangersSeatingsMiniGameCharacterController : ABaseController , IAwakable 
                                                            , IPassangersSeatingsMiniGameCharacterController
    {
        #region Variables
        /// <summary>
        /// Passengers still to be handled. Seat assignment trims two from the end of this list, and
        /// each passenger is removed once they finish walking out.
        /// </summary>
        [SerializeField]
        private List<ACharacter> _passengers;
        private List<ACharacter> _passengersToRet;
        [SerializeField]
        private ACharacter _stewardess;
        /// <summary>
        /// The spot the passenger walks to before throwing, set through SetPositionToGoToThrowBag.
        /// </summary>
        private Vector3 _positFromThrow;



        // MOVING
        private float _speedOfMove = 5.0f;
        /// <summary>
        /// Slower speed, in units per second, used only for the short step toward the chair before
        /// the jump. The other walks use 5.
        /// </summary>
        private float _speedOfMoveToJump = 4f;

        // Handle Current Passenger
        private PassengerInPlane _currentPas;

        //Counter
        private Counter  _counter;

        /// <summary>
        /// Index in _passengers of the passenger walking out. The completion callback removes that
        /// entry and resets this to 0.
        /// </summary>
        private int _indexOfPassengers;

    /// <summary>
    /// Passenger types that are picked before any random choice while one of them remains in
    /// _passengers.
    /// </summary>
    [SerializeField]
    private List<Passanger> _passengersWithoutActions;
    /// <summary>
    /// Number of passengers dropped from the end of _passengers in
    /// LogicOfSettingCharactersToChairs, where it is set to 2.
    /// </summary>
    int random;
    /// <summary>
    /// Footstep sound. Each walk starts it, and the completion callbacks and ThrowLuggage stop it.
    /// </summary>
    public AudioSource Steps;


        #endregion

        #region Constructors
        #endregion

        #region UnityMethods

        #endregion

        #region CommonImplemMethodss
        public void OnAwake()
        {
            _counter = new Counter();
        }

        #endregion

        #region AbtractMethods
        public override void AssertVariables()
        {

        }

        #endregion

        #region CommonInterfaceMethods
        #endregion

        #region InterfaceMethods
        public int GetCountOfPassengers()
        {
            return _passengers.Count;
        }
        /// <summary>
        /// Intersect keeps the order of passTypes, so when any priority type remains, the first
        /// passenger in the list with such a type is taken and its index is found by search.
        /// Otherwise a random index is used. The walk time is distance divided by 5. For example, a
        /// passenger 10 units from the target takes 2 s.
        /// </summary>
        public float MovePassangerFromSceren()
        {
             _indexOfPassengers = Random.Range(0, _passengers.Count);


            var passTypes = _passengers.Select(item => item.GetComponent<PassengerInPlane>().GetPassType()).ToList();
            var duplicates = passTypes.Intersect(_passengersWithoutActions);

            if (duplicates.Any())
            {
                _currentPas = _passengers.First(p => p.GetComponent<PassengerInPlane>().GetPassType() == duplicates.First()) as PassengerInPlane;

                for (int i = 0; i < _passengers.Count(); i++)
                {
                    if (_passengers[i] == _currentPas)
                    {
                        _indexOfPassengers = i;
                    }
                }
            }
            else
                _currentPas = _passengers[_indexOfPassengers] as PassengerInPlane;
            
            float endX = -6f;
            


            // Aspects are compared after rounding. A 4:3 screen (1.33) and a 5:4 screen (1.25)
            // both round to 1 and use the closer exit at -4.5. A 16:9 screen (1.78) rounds to 2
            // and keeps -6.
            if (Mathf.Round(Camera.main.aspect) == Mathf.Round(4f / 3f))
            {
                endX = -4.5f;
            }
            
            Vector3 endPos = new Vector3(endX ,-3.4f , 0);
            Vector3 dif = endPos - _currentPas.transform.position;
            float magn = dif.magnitude;

            float time = magn / _speedOfMove;
            // The completion callback removes the entry at _indexOfPassengers, so the index has to
            // stay unchanged until this walk ends.
            _passengers[_indexOfPassengers].MoveX(time , endX , OnMoveFromScenePassangerComplete);

            _passengers[_indexOfPassengers].ChangeStateBehaviour(States.StateEnum.MOVE_STATE);
            Steps.Play();
            ChangeSortingLayerMovingPass(SortingSalonLevelEnum.Character_FG);

            return time;

        }

        
        /// <summary>
        /// When the throw spot already equals (-6, -3.4), ignoring z, the passenger does not walk
        /// and a fixed 0.8 s is returned. Otherwise the walk time is distance divided by 5.
        /// </summary>
        public float MovePassengerToThrowPlace()
        {

            Vector3 endPos = new Vector3(-6f, -3.4f, 0);
            float time;
            float offcet = 0.8f;

            if (_positFromThrow.x == endPos.x && _positFromThrow.y == endPos.y)
                return offcet;
            Vector3 endPassPos = _positFromThrow;

            Vector3 dif = endPassPos - _currentPas.transform.position;
            float magn = dif.magnitude;
            time = magn / _speedOfMove;
            
            // Reuses OnMoveToChairComplete as the arrival callback, which stops the steps and sets
            // the passenger to idle.
            _currentPas.Move(time, endPassPos , OnMoveToChairComplete);
            _currentPas.ChangeStateBehaviour(States.StateEnum.MOVE_STATE);
            Steps.Play();

            return time;
        }
        /// <summary>
        /// The counter grows only on vertical throws. So the first two throws in this controller's
        /// lifetime are vertical and take 1 s, and every later throw is a curve that takes 2 s.
        /// Then ChangeFacing checks which side the chair is on, relative to the throw spot.
        /// </summary>
        public float ThrowLuggage()
        {
            Steps.Stop();
            float duration;
            int offset = 2;

            if (_counter.GetCounter() < offset)
            {
                duration = 1;
                _currentPas.SetTypeOfThrow(TypeOfThrow.VERTICAL_THROW);
                _currentPas.ChangeStateBehaviour(States.StateEnum.THROW_VERTICAL_STATE);
                _counter.Increment();

            }

            else
            {
                duration = 2;
                _currentPas.SetTypeOfThrow(TypeOfThrow.CURVE_THROW);
                _currentPas.ChangeStateBehaviour(States.StateEnum.THROW_CURVE_STATE);
               
            }

            ChangeFacing();


            return duration;
        }
        /// <summary>
        /// Flips the sprite when the passenger is flagged as facing left, but leaves the flag as it
        /// is. JumpProcess checks the same flag, flips the scale again, and sets facing right.
        /// </summary>
        public float MovePassangerToHisPlace()
        {
            if (!_currentPas.IsFacingRight())
            {
                _currentPas.transform.localScale = new Vector3(_currentPas.transform.localScale.x * -1f,
                                                                _currentPas.transform.localScale.y,
                                                                _currentPas.transform.localScale.z);
            }

            float time;
            float offcet = 1.0f;

            Vector3 endPos = (Vector3)_currentPas.GetPostionToGoToChair();
            Vector3 dif = endPos - _currentPas.transform.position;
            float magn = dif.magnitude;

            time = magn / _speedOfMove;

            _currentPas.Move(time , endPos , OnMoveToChairComplete);
            Steps.Play();

            _currentPas.ChangeStateBehaviour(States.StateEnum.MOVE_STATE);

            return time;
        }
        /// <summary>
        /// Uses the slower speed of 4 and adds 1 s. For example, 2 units away gives 0.5 + 1 = 1.5
        /// s. Passengers in the row near the camera move to the middle character level. All others
        /// move to the back level, and their shadow and legs are moved as well.
        /// </summary>
        public float MovePassangerCloseToChairBeforeJump()
        {
            float time;
            float offcet = 1.0f;

            RowsEnum row = _currentPas.GetRow();


            Vector3 endPos = (Vector3)_currentPas.GetPlaceBeforeJumpPosition();
            Vector3 dif = endPos - _currentPas.transform.position;
            float magn = dif.magnitude;

            time = magn / _speedOfMoveToJump;

            _currentPas.Move(time, endPos , OnMoveToChairComplete);

            _currentPas.ChangeStateBehaviour(States.StateEnum.MOVE_STATE);

            if (row == RowsEnum.CLOSE_CAMERA_ROW)
            {
                ChangeSortingLayerMovingPass(SortingSalonLevelEnum.Character_MG);
                _currentPas.SetSortingLayer(SortingSalonLevelEnum.Character_MG);
            }

            else
            {
                ChangeSortingLayerMovingPass(SortingSalonLevelEnum.Character_BG);
                _currentPas.SetSortingLayer(SortingSalonLevelEnum.Character_BG);

                _currentPas.ChangseShadowSortingLayer();
                _currentPas.ChangeLegsSortingLayers();
            }

            return time + offcet;
        }

        /// <summary>
        /// Returns 0 right away, so the next step does not wait for the seating animation. For the
        /// two characters matched by object name, the legs change and the sound are delayed 0.45 s
        /// through Invoke. Invoke finds the method by its string name, so ChangeLegsSortingLayers
        /// has to keep that name.
        /// </summary>
        public float JumpProcess()
        {


        if (!_currentPas.IsFacingRight())
        {
            _currentPas.SetIsFacingRight(true);
            _currentPas.transform.localScale = new Vector3(_currentPas.transform.localScale.x * -1f,
                                                            _currentPas.transform.localScale.y,
                                                            _currentPas.transform.localScale.z);


        }

            float offset = 1.0f;
            _currentPas.ChangeStateBehaviour(States.StateEnum.SEAT_PROCESS_STATE);


            bool isRacoonOrFox = string.Equals(_currentPas.name, "Fox_Papa") || string.Equals(_currentPas.name, "Racoon_Grandma");

            if (isRacoonOrFox)
            {
                float delay = 0.45f;
                Invoke("ChangeLegsSortingLayers", delay);
            }

            else
            {
                ChangeLegsSortingLayers();
            }

            return 0;

        }

        /// <summary>
        /// Walks the stewardess to a fixed cabin point at 5 units per second and returns only the
        /// walk time.
        /// </summary>
        public float MoveStewardessToCenter()
        {
            
            float time;
            float offcet = 0.6f;
            Vector3 endPos = new Vector3(0.42f, -4.25f, 0);
            Vector3 dif = endPos - _stewardess.transform.position;
            float magn = dif.magnitude;

            time = magn / _speedOfMove;


            _stewardess.Move(time , endPos , OnMoveToCenterCabinComplete);

            _stewardess.ChangeStateBehaviour(States.StateEnum.MOVE_STATE);

            return time;
        }

        /// <summary>
        /// Returns a fixed 0.2 s after the ticket fade starts.
        /// </summary>
        public float FadeTicketFromCurrentCharacter()
        {
            float offset = 0.2f;
            _currentPas.FadeTicket();
            return offset;
        }

        /// <summary>
        /// Returns a fixed 2.5 s after switching the stewardess to the sad state.
        /// </summary>
        public float MakeStewardessSad()
        {
            float offset = 2.5f;
            _stewardess.ChangeStateBehaviour(States.StateEnum.BECOME_SAD);
            return offset;
        }
        public float ChangeStewardessStateToIdle()
        {
            float offset = 0.1f;

            return offset;
        }
        #endregion

        #region Helpers

       

        /// <summary>
        /// The removed passenger is still held as _currentPas, so the later steps keep working on
        /// them after they leave the list.
        /// </summary>
        private void OnMoveFromScenePassangerComplete()
        {
            Steps.Stop();
            _passengers[_indexOfPassengers].ChangeStateBehaviour(States.StateEnum.IDLE_STATE);
            _passengers.RemoveAt(_indexOfPassengers);
            _indexOfPassengers = 0;
        }

        private void OnMoveToChairComplete()
        {
            Steps.Stop();
            _currentPas.ChangeStateBehaviour(States.StateEnum.IDLE_STATE);
            

        }

        private void OnMoveToCenterCabinComplete()
        {
            _stewardess.ChangeStateBehaviour(States.StateEnum.IDLE_STATE);

        }

        #endregion

        #region Setters_Getters
        public void SetCharactersToChairs(RowsEnum[] rows, List<Vector2> positions)
        {
            LogicOfSettingCharactersToChairs(rows, positions);
        }

        /// <summary>
        /// colors needs at least as many entries as _passengers, or indexing throws. Entry i colors
        /// passenger i's ticket and bag label, and each (index, color) pair is also added to
        /// CroossSceneData.
        /// </summary>
        public void SetColors(ColorsEnum[] colors)
        {
            

            for (int i = 0; i < _passengers.Count; i++)
            {
                var color = colors[i];
                (_passengers[i] as PassengerInPlane).SetColorOfTicket(color);
                (_passengers[i] as PassengerInPlane).SetColorOfBagLabel(color);

                CroossSceneData.AddData(new Data(i, color));
            }
        }

        public void SetPositionToGoToThrowBag(Vector3 position)
        {
            _positFromThrow = position;
        }

        public ACharacter GetStewardess()
        {
            return _stewardess;
        }

        public PassengerInPlane GetCurrentPassenger()
        {
            return _currentPas;
        }

        #endregion

        #region Init
        /// <summary>
        /// Drops the last two passengers first, which throws if fewer than two are present. Then
        /// passenger i gets row rows[i] and position places[i / 2], so passengers 0 and 1 share
        /// places[0], and 2 and 3 share places[1]. rows needs one entry per remaining passenger,
        /// and places needs half as many, rounded up.
        /// </summary>
        private void LogicOfSettingCharactersToChairs(RowsEnum[] rows, List<Vector2> places)
        {
            random = 2;
            _passengers.RemoveRange(_passengers.Count - random , random);
        
            for (int i = 0; i < _passengers.Count; i++)
            {
                
                var pos = places[i / 2];

                (_passengers[i] as PassengerInPlane).SetRow(rows[i]);
                (_passengers[i] as PassengerInPlane).SetPostionToGoToChair(pos);

            }       
           
        }

        /// <summary>
        /// Returns the live list, so callers also see the removals made by later steps.
        /// </summary>
        public List<ACharacter> GetCharacters()
        {
            return _passengers;
        }
        #endregion

        #region Utility Functions
       
        private void ChangeSortingLayerMovingPass(int index)
        {
           (_passengers[_indexOfPassengers] as PassengerInPlane).ChangeSortingLevel(SortingSalonLevelEnum.Character_FG);
        }

        private void ChangeSortingLayerMovingPass(SortingSalonLevelEnum layer)
        {
            _currentPas.ChangeSortingLevel(layer);
        }

        /// <summary>
        /// Moves the legs to the passenger's current sorting level and then calls PlayHappy for the
        /// passenger's type.
        /// </summary>
        private void ChangeLegsSortingLayers()
        {

            SortingSalonLevelEnum currLayer = _currentPas.GetSortingLayer();
            _currentPas.ChangeLegsSortingLayers(currLayer);
        PlayHappy(_currentPas.type);
        }

        /// <summary>
        /// Plays one FX clip for each listed type, and types without a case play nothing. George
        /// and Racoon use the same clip name.
        /// </summary>
        private void PlayHappy(Passanger type)
        {
            switch (type)
            {
                case Passanger.Mama:
                AudioController.PlaySound("Smex mamu", AudioController.StreamGroup.FX);
                break;
                case Passanger.Papa:
                AudioController.PlaySound("Leo smex", AudioController.StreamGroup.FX);
                break;
                case Passanger.Peppa:
                AudioController.PlaySound("smex Gippi", AudioController.StreamGroup.FX);
                break;
                case Passanger.George:
                AudioController.PlaySound("smex dzi2", AudioController.StreamGroup.FX);
                break;
                case Passanger.Leo_Grandpa:
                AudioController.PlaySound("Smex dedushki", AudioController.StreamGroup.FX);
                break;
            case Passanger.Racoon:
                AudioController.PlaySound("smex dzi2", AudioController.StreamGroup.FX);
                break;

            }
            
        }
        /// <summary>
        /// Only ever sets facing left, when the chair's x is less than the throw spot's x.
        /// Otherwise the flag keeps its earlier value.
        /// </summary>
        private void ChangeFacing()
        {
            if(_currentPas.GetPostionToGoToChair().x < _positFromThrow.x)
            {
                _currentPas.SetIsFacingRight(false);
            }
        }
        #endregion


        }
    }
