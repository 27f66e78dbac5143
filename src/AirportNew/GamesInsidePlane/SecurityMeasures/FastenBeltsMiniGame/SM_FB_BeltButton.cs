/*
 * Makes one tappable belt sprite that tracks whether a passenger's belt is fastened and reports
 * taps to a tap controller. Each setter changes the state and swaps the sprite together: green for
 * fastened, red for unfastened. OnPointerDown passes the button itself to the matching
 * tap-controller callback, so InitTapController must run before the first tap in either state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    public class SM_FB_BeltButton : MonoBehaviour, IPointerDownHandler, I_SM_FB_BeltButtonGettersSetters, I_SM_FB_BeltButtonInitData, I_SM_FB_BeltButton
    {
        #region INNER CLASSES

        /// <summary>
        /// NONE has no branch in CheckClickedButton, so a button in that state ignores taps.
        /// </summary>
        public enum BeltsStates
        {
            NONE,
            FASTEN,
            UNFASTEN
        }

        #endregion



        #region CLASS VARIABLES

        [Header("SPRITES")]
        [SerializeField] private SpriteRenderer _spriteRendererButton;
        [SerializeField] private Sprite _spriteBeltsGreen;
        [SerializeField] private Sprite _spriteBeltsRed;
        /// <summary>
        /// Because this field is serialized, the starting state comes from the inspector. The
        /// sprite changes only when one of the two setters runs.
        /// </summary>
        [SerializeField] private BeltsStates _currentBeltState;   

        private I_SM_FB_TapController _tapController;

        [Header("INDEX")]
        [SerializeField] private int _indexOfPassenger = INITIAL_INDEX_OF_PASSENGER;

        #endregion



        #region CLASS CONSTANTS

        private const int INITIAL_INDEX_OF_PASSENGER = -999;

        #endregion



        #region CLASS METHODS

        private void Start()
        {
            AssertVariables();
        }

        private void AssertVariables()
        {
        }

        public BeltsStates GetBeltState()
        {
            return _currentBeltState;
        }
        
        public int GetIndexOfPassenger()
        {
            return _indexOfPassenger;
        }

        public void InitTapController(I_SM_FB_TapController tapController)
        {
            _tapController = tapController;
        }

        public void SetBeltButtonAsFasten()
        {
            _currentBeltState = BeltsStates.FASTEN;
            SetButtonColorToGreen();
        }        

        public void SetBeltButtonAsUnfasten()
        {
            _currentBeltState = BeltsStates.UNFASTEN;
            SetButtonColorToRed();
        }

        /// <summary>
        /// Unity's event system calls this. For a sprite object, that requires a collider on the
        /// object and a physics raycaster on the camera.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            CheckClickedButton();
        }

        private void CheckClickedButton()
        {
            switch (_currentBeltState)
            {
                case BeltsStates.UNFASTEN:
                    ActionOnClickUnfastenButton();
                    break;
                case BeltsStates.FASTEN:
                    ActionOnClickFastenButton();
                    break;
            }
        }

        private void ActionOnClickUnfastenButton()
        {
            _tapController.OnClickOnUnfastenButton(this);
        }

        private void ActionOnClickFastenButton()
        {
            _tapController.OnClickOnFastenButton(this);
        }

        private void SetButtonColorToGreen()
        {
            _spriteRendererButton.sprite = _spriteBeltsGreen;
        }

        private void SetButtonColorToRed()
        {
            _spriteRendererButton.sprite = _spriteBeltsRed;
        }

        #endregion
    }
}
