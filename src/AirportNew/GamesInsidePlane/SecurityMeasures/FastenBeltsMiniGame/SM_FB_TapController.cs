/*
 * Handles taps on the belt buttons and shows or hides them. The level controller hands in the
 * intermediary and gives each button this controller, so a button click lands in one of the two
 * OnClick methods. An unfastened button becomes fastened, animates its passenger and seat, and
 * adds one to the fastened count through the intermediary. A fastened one only asks for the
 * already-fastened dialog. Show and hide scale the buttons with DOTween after a short delay, and
 * hiding also disables their colliders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using AirportNew.SoundManager;
using AirportNew.Character;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.States;
using FenveFen;
using Zenject;
using AirportNew.CommonAbstractClasses;

namespace AirportNew.GamesInsidePlane.SecurityMeasures.FastenBeltsMiniGame
{
    /// <summary>
    /// The controller which is handled taps of
    /// belts buttons.
    /// </summary>
    public class SM_FB_TapController : MonoBehaviour,
                                       I_SM_FB_TapControllerGettersSetters,
                                       I_SM_FB_TapControllerInitData,
                                       I_SM_FB_TapController
    {
        // [ Inspector fields ]
        /// <summary>
        /// The all belt buttons, witch allocated on scene.
        /// </summary>
        [SerializeField]
        private List<SM_FB_BeltButton> _beltButtons;


        /// <summary>
        /// Shared by both click paths. Each path sets the enum right before calling the
        /// intermediary.
        /// </summary>
        SM_FB_ActionsEnumContainer _actionsEnumContainer;
        /// <summary>
        /// Null until the level controller calls InitIntermediary in its Awake. Clicks before that
        /// would fail.
        /// </summary>
        SM_FB_Intermediary _intermediary;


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



        public List<SM_FB_BeltButton> GetBeltButtons()
        {
            return _beltButtons;
        }

        
        
        public void InitIntermediary(SM_FB_Intermediary intermediary)
        {
            _intermediary = intermediary;
        }



        #region Interface
        public void ShowBeltButtons()
        {
            ShowButtons();
        }
        
        public void HideBeltButtons()
        {
            HideButtons();
        }
        

        public void OnClickOnUnfastenButton(SM_FB_BeltButton beltButton) // TapController Interface method
        {
            // Marks the button first, so a later tap on it goes to OnClickOnFastenButton.
            beltButton.SetBeltButtonAsFasten();

            int indexOfPassenger = beltButton.GetIndexOfPassenger();

            // Goes back through the intermediary to the level controller, which triggers both the
            // passenger and the seat fasten animations.
            _intermediary.FastenBeltOnPassenger(indexOfPassenger);

            _actionsEnumContainer.SetActionEnum(SM_FB_ActionsEnum
                                                .INCREMENT_COUNTER_OF_FASTEN_UNITS);

            // Counted last, so when this click brings the count to the total the last passenger is
            // already animating. For example, with 3 pre-fastened, the fifth click reaches 8 and
            // the completion steps start inside this call.
            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
        }
        #endregion



        private void InitVariables()
        {
            _actionsEnumContainer = new SM_FB_ActionsEnumContainer();
        }



        private void ShowButtons()
        {
            for (int i = 0; i < _beltButtons.Count; i++)
            {
                // Every button gets the same 0.2-second delay, so they all grow to full size
                // together over 0.5 seconds.
                StartCoroutine(SetButtonAppearAnimation(_beltButtons[i],0.2f));
            }
        }



        private IEnumerator SetButtonAppearAnimation(SM_FB_BeltButton button, float timeDelay)
        {
            yield return new WaitForSeconds(timeDelay);

            Transform transform = button.transform;
            transform.DOScale(new Vector2(1, 1), 0.5f);
        }



        private void HideButtons()
        {
            for(int i = 0; i < _beltButtons.Count; i++)
            {
                // Disabled at once, before the delayed shrink, so no tap lands during the
                // 0.2-second wait or the animation. Each button needs a Collider2D.
                SetButtonColliderToDeactivateState(_beltButtons[i]);
                StartCoroutine(SetButtonDesapearAnimation(_beltButtons[i],0.2f));
            }
        }



        private void SetButtonColliderToDeactivateState(SM_FB_BeltButton button)
        {
            var collider = button.GetComponent<Collider2D>();

            collider.enabled = false;
        }



        private IEnumerator SetButtonDesapearAnimation(SM_FB_BeltButton button, float timeDelay)
        {
            yield return new WaitForSeconds(timeDelay);

            Transform transform = button.transform;
            // Shrinks to zero over 0.5 seconds. The buttons stay in the scene, only scaled down.
            transform.DOScale(new Vector4(0, 0), 0.5f);
        }



        /// <summary>
        /// Call to invoke dialog in witch stewardess
        /// say that this passenger is already fasten.
        /// </summary>
        public void OnClickOnFastenButton(SM_FB_BeltButton smFbBeltButton) // TapController Interface method
        {
            // Sends the dialog request through the intermediary. The level controller skips it
            // while any voice is playing.
            StewardessSayThisPassengerIsAlreadyFasten();
        }



        private void StewardessSayThisPassengerIsAlreadyFasten()
        {
            _actionsEnumContainer.SetActionEnum(SM_FB_ActionsEnum
                                                    .STEWARDESS_DIALOG_THIS_PASSENGER_IS_ALREADY_FASTEN);

            _intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
        }
    }
}
