/*
 * Passenger used inside the plane. It moves like any character and keeps the ticket color, row,
 * seat position, sorting level and throw type that other scripts set on it. It also moves its leg,
 * foot and shadow renderers to other sorting layers, choosing them by renderer name.
 * GetPlaceBeforeJumpPosition combines the stored seat position and row to look up a point in the
 * serialized _positionsToJump table. EndOfThrowBag passes the stored throw type and the current x
 * position to the bag, and the plain Move also fades the ticket out.
 */
using AirportNew.AirportEnums;
using PassengerSeatingMiniGameEnum = AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using FenveFen;
using DG.Tweening;
using UnityEngine;
using TweenCallback = DG.Tweening.TweenCallback;

namespace AirportNew.Character
{
    /// <summary>
    /// Our passengers will have a lot of predefined positions
    /// From action point to place that will be used for both 
    /// scenes in game 1 and passengers seating. In such way 
    /// we override Move and will provide overloads with targets.
    /// </summary>
    public class PassengerInPlane : ACharacterInPlane, IAssertable
    {
        /// <summary>
        /// Public type that GetPassType returns and logs; it is a separate field from the inherited
        /// personType.
        /// </summary>
        public Passanger type;
        private const int _shadowIndex = 20;
        [SerializeField]
        private Ticket _ticket;
        [SerializeField]
        private FakeDictionary _positionsToJump;
        [SerializeField]
        private BagInPlane _bag;
        private Vector2 _postionOfRow;
        private ColorsEnum _colorOfTicket;
        private SortingSalonLevelEnum _sortingLevel;
        private PassengerSeatingMiniGameEnum.RowsEnum _rowToSeat;
        private PassengerSeatingMiniGameEnum.TypeOfThrow _typeOfThrow;

        protected override void Awake()
        {
            // base.Awake already fills the sort-layer map; the next call replaces it with a
            // freshly filled dictionary, so Add meets no duplicate keys.
            base.Awake();
            InitIDContainerAndFillSortLayers();
            _isFacingRight = true;
            // The bag is prepared in the passenger's Awake, before this object's Start runs.
            _bag.OnAwake();
        }

        private void Start()
        {
            // Only in the seating mini game does the animator run 1.3 times faster, so a speed of
            // 1 becomes 1.3; other scenes keep their speed.
            if (FenveFen.SceneLoader.Instance.GetCurrentScene() == FenveFen.Scenes.PassengerSeatingMiniGame)
            {
                GetComponent<Animator>().speed *= 1.3f;
            }
        }

        #region Implementation of IMovable

        public override void Move(float time, Vector3 target)
        {
            base.Move(time, target);
            // Unlike the callback overload, this overload also fades the ticket to alpha 0 over
            // 0.5 seconds while the passenger walks.
            SpriteRenderer spriteRenderer = _ticket.GetComponent<SpriteRenderer>();
            spriteRenderer.DOFade(0, 0.5f);
        }

        public override void Move(float time, Vector3 target, TweenCallback action)
        {
            base.Move(time, target, action);
        }

        public void EndOfThrowBag()
        {
            // Uses the throw type stored by SetTypeOfThrow, so that must be called first;
            // otherwise the default enum value is passed.
            _bag.ApproachingToShelf(_typeOfThrow, transform.position.x);
        }

        #endregion

        public void SetTypeOfThrow(PassengerSeatingMiniGameEnum.TypeOfThrow typeOfThrow)
        {
            _typeOfThrow = typeOfThrow;
        }

        public void SetSortingLayer(SortingSalonLevelEnum sortingLevel)
        {
            _sortingLevel = sortingLevel;
        }

        public SortingSalonLevelEnum GetSortingLayer()
        {
            return _sortingLevel;
        }

        public void SetColorOfTicket(ColorsEnum color)
        {
            // The color tints the ticket sprite and is kept in _colorOfTicket so GetColorOfTicket
            // can return it.
            _ticket.SetTicketColor(color);
            _colorOfTicket = color;
        }
        public void SetColorOfBagLabel(ColorsEnum color)
        {
        }

        public ColorsEnum GetColorOfTicket()
        {
            return _colorOfTicket;
        }

        public void SetRow(PassengerSeatingMiniGameEnum.RowsEnum row)
        {
            _rowToSeat = row;
        }

        public PassengerSeatingMiniGameEnum.RowsEnum GetRow()
        {
            return _rowToSeat;
        }

        public Passanger GetPassType()
        {
            // Logs the type to the console on every call.
            print("Get Type => " + type);
            return type;
        }

        public void SetPostionToGoToChair(Vector2 pos)
        {
            _postionOfRow = pos;
        }

        public Vector2 GetPostionToGoToChair()
        {
            return _postionOfRow;
        }

        public Vector2 GetPlaceBeforeJumpPosition()
        {
            // Needs SetPostionToGoToChair and SetRow to be called first; otherwise the lookup uses
            // Vector2.zero and the default row.
            Vector2 vec = _positionsToJump[_postionOfRow, _rowToSeat];
            return vec;
        }

        public void SetIsFacingRight(bool detector)
        {
            _isFacingRight = detector;
        }


        #region Implementation of IAssertable

        public void AssertVariables()
        {
        }

        #endregion

        public void ChangeLegsSortingLayers()
        {
            bool admissionCondition;
            for (int i = 0; i < _sprRendContainer.Count; i++)
            {
                // Contains matches substrings, so any renderer whose name includes one of these
                // four parts is selected.
                admissionCondition = _sprRendContainer[i].name.Contains("a_0001") ||
                                     _sprRendContainer[i].name.Contains("a_0003") ||
                                     _sprRendContainer[i].name.Contains("foot_L") ||
                                     _sprRendContainer[i].name.Contains("foot_R");

                if (admissionCondition)
                {
                    // Only the renderer named exactly a_0001 also gets sorting order 1; a name
                    // that merely contains it changes layer only.
                    if (string.Equals(_sprRendContainer[i].name, "a_0001"))
                    {
                        int newOrderLayer = 1;
                        _sprRendContainer[i].sortingOrder = newOrderLayer;
                    }
                    // Selected renderers go to the fixed Level/FG layer, not to a salon layer.
                    int newLayerID = SortingLayer.NameToID("Level/FG");
                    _sprRendContainer[i].sortingLayerID = newLayerID;
                }
            }
        }

        public void ChangeLegsSortingLayers(SortingSalonLevelEnum layer)
        {
            bool admissionCondition;
            for (int i = 0; i < _sprRendContainer.Count; i++)
            {
                // Same selection as the parameterless version but without a_0001; the target is
                // the salon layer for the given level, which must be in the map built in Awake.
                admissionCondition = _sprRendContainer[i].name.Contains("a_0003") ||
                                     _sprRendContainer[i].name.Contains("foot_R") ||
                                     _sprRendContainer[i].name.Contains("foot_L");

                if (admissionCondition)
                {
                    _sprRendContainer[i].sortingLayerID = _sortLayersIdContainer[layer];
                }
            }
        }

        public void ChangseShadowSortingLayer()
        {
            for (int i = 0; i < _sprRendContainer.Count; i++)
            {
                // Renderers whose name contains Ten are moved to Level/FG; all others keep their
                // current layer.
                if (_sprRendContainer[i].name.Contains("Ten"))
                {
                    int idLayer = SortingLayer.NameToID("Level/FG");
                    _sprRendContainer[i].sortingLayerID = idLayer;
                }
            }
        }

        public void FadeTicket()
        {
            // The same half-second fade to alpha 0 that the two-argument Move starts, but without
            // moving.
            SpriteRenderer spriteRenderer = _ticket.GetComponent<SpriteRenderer>();
            var newA = 0;
            float duration = 0.5f;
            spriteRenderer.DOFade(newA, duration);
        }
    }
}
