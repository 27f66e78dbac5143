/*
 * Clickable rudder panel: it stays blocked from Start until UnblockPanel is called, and while
 * unblocked it blinks its glow every 0.5 seconds. A tap while unblocked sends
 * CLICKED_ON_PANEL_RUDDER through the intermediary set by InitIntermediary, which runs the action
 * registered for that key. PlayPanelAnimation, called from outside, fires the animator trigger and
 * plays the wing sound twice.
 */
using AirportNew.GamesInsidePlane.PreflightInspection.GeneralView;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {
    public class PI_GV_PanelRudder : PI_GV_ABasePanel, IPointerDownHandler, I_PI_GV_PanelRudderInitData, I_PI_GV_BasePanel, I_PI_GV_PanelRudder {

		[SerializeField] private Animator _animatorPanel;
		[SerializeField] private GameObject _glow;

		private PI_GV_ActionsEnumContainer _actionsEnumContainer;
		private PI_GV_Intermediary _intermediary;

 		#region Callbacks & Init

		protected override void Awake() {
			base.Awake();
			InitVariables();
		}
		protected override void Start() {
			base.Start();
			AssertVariables();
			// Start runs after Awake, so _collider is already cached when BlockPanel disables it.
			BlockPanel();
		}
		private void AssertVariables() {
			
		}
		public void InitIntermediary(PI_GV_Intermediary intermediary) {
			_intermediary = intermediary;
		}
		#endregion
		#region Blocking panel

		public void BlockPanel() {
			_panelStatus = PI_GV_PanelStatusEnum.BLOCKED;
			_collider.enabled = false;
			_glow.SetActive(false);
            // This also stops PlayRudderSound if it is still waiting between its two sounds.
            StopAllCoroutines();
		}
		public void UnblockPanel() {
			_panelStatus = PI_GV_PanelStatusEnum.UNBLOCKED;
			_collider.enabled = true;
			_glow.SetActive(true);
            StartCoroutine(GlowAnimationOnPanel());
		}
		#endregion
		#region Panel animation

		public void PlayPanelAnimation() {
			_animatorPanel.SetTrigger("Start");
            // The coroutine is started by name, so this string must stay identical to the method
            // name below.
            StartCoroutine("PlayRudderSound");
		}
		IEnumerator PlayRudderSound() {
			int count = 0;
			while (count < 2) {
				AudioController.PlaySound("Krilo", AudioController.StreamGroup.FX, 1f, false, 1f);
				// The loop runs for count 0 and 1, which gives two sounds about 1.4 seconds in
				// total.
				yield return new WaitForSeconds(0.7f);
                count++;
			}
		}
		#endregion
		#region InputHandlers

		public void OnPointerDown(PointerEventData eventData) {
			if (_panelStatus == PI_GV_PanelStatusEnum.UNBLOCKED) {
				// The same container instance is reused for each tap and is overwritten with the
				// rudder key each time.
				_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_RUDDER);
				_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
			}
		}
		#endregion
		#region InitVariables

		private void InitVariables() {
			_actionsEnumContainer = new PI_GV_ActionsEnumContainer();
		}
		#endregion
		#region GlowOnPanel

		IEnumerator GlowAnimationOnPanel() {
			while (true) {
				yield return new WaitForSeconds(0.5f);
				bool isActive = _glow.activeSelf;
				_glow.SetActive(!isActive);
			}
		}
		#endregion
    }
}
