/*
 * Clickable engine panel: it starts blocked and blinks its glow while unblocked. A tap while it is
 * unblocked blocks it again, then plays the turbine sound, the animator trigger and the particle.
 * It then has the pilot speak the phrase for this engine and sends CLICKED_ON_PANEL_ENGINES
 * through the intermediary. The intermediary and the sound manager must both be supplied through
 * their Init methods before the panel is unblocked, because the tap uses both.
 */
using AirportNew.GamesInsidePlane.PreflightInspection.GeneralView;
using AirportNew.SoundManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView {
    public class PI_GV_PanelEngine : PI_GV_ABasePanel, IPointerDownHandler, I_PI_GV_PanelEngineInitData, I_PI_GV_BasePanel, I_PI_GV_PanelEngine {

        /// <summary>
        /// This must be set to 0–3 in the inspector, because PilotSayEngineIsStarted looks it up in
        /// _dictEnginesSpeech and the default -999 throws KeyNotFoundException.
        /// </summary>
        [SerializeField] private int _engineId = -999;
        [SerializeField] private Animator _animatorPanel;
        [SerializeField] private GameObject _glow;
        [SerializeField] private GameObject _particle;

        private PI_GV_ActionsEnumContainer _actionsEnumContainer;
        private PI_GV_Intermediary _intermediary;
        private ISoundManager _soundManager;

        /// <summary>
        /// Maps engine id to voice phrase name; for example, _engineId 2 plays p2-11.
        /// </summary>
        private Dictionary<int, string> _dictEnginesSpeech = new Dictionary<int, string>() {
			{ 0, "p2-9" },
			{ 1, "p2-10" },
			{ 2, "p2-11" },
			{ 3,  "p2-12" }
		};

        #region Callbacks & Init

        protected override void Awake() {
            base.Awake();
            InitVariables();
        }
        protected override void Start() {
            base.Start();
            AssertVariables();
            BlockPanel();
        }
        private void AssertVariables() {
            
        }
        public void InitIntermediary(PI_GV_Intermediary intermediary) {
            _intermediary = intermediary;
        }
        public void InitSoundManager(ISoundManager soundManager) {
            _soundManager = soundManager;
        }
        #endregion
        #region Blocking panel

        public void BlockPanel() {
            _panelStatus = PI_GV_PanelStatusEnum.BLOCKED;
            _collider.enabled = false;
            _glow.SetActive(false);
            // Stops the glow blink; the turbine sound in PlayPanelAnimation is not started as a
            // coroutine here, so this does not touch it.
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
			AudioController.PlaySound("Tyrbinu samoleta", AudioController.StreamGroup.FX, 1f, false, 1f);
			_animatorPanel.SetTrigger("Start");
			_particle.SetActive(true);
		}
		#endregion
		#region InputHandlers

		public void OnPointerDown(PointerEventData eventData) {
			if (_panelStatus == PI_GV_PanelStatusEnum.UNBLOCKED) {
                // Blocking first sets the status and disables the collider, so each engine panel
                // reports at most one tap per unblock.
                BlockPanel();
				PlayPanelAnimation();
				PilotSayEngineIsStarted();
                _actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_ENGINES);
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
		#region PilotSpeach

		private void PilotSayEngineIsStarted() {
			string phraseName = _dictEnginesSpeech[_engineId];
			_soundManager.PlayVoice(phraseName);
		}
		#endregion
    }
}
