/*
 * A clickable dispatcher panel that, once unblocked, blinks its glow until pressed and then plays
 * a scripted exchange on a screen. Which exchange runs depends on _isSceneEnteredSecondTime. The
 * short version shows the screen, the dispatcher and one dialog line, then reports
 * PART_TWO_COMPLETED. The long version plays three dialog lines and reports PART_FIVE_COMPLETE.
 * Both versions are chains whose links return the seconds to wait, run by StartLevelActions, and
 * the intermediary, dialog controller and flag are set from outside through the init methods.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_PanelDispatcher : PI_ABasePanel, IPointerDownHandler, I_ExportParams.I_PI_PanelDispatcherExportParams,
									I_PI_PanelDispatcherInitData, I_PI_PanelDispatcher
	{
		
		#region members

		#region serializableMembers
		[Header("SPRITES")]
		[SerializeField]
		private GameObject _screen;
		[SerializeField]
		private GameObject _dispatcher;
		[SerializeField]
		private GameObject _glow;
		#endregion serializableMembers
		
		private CommonAbstractClasses.AChainOfFunctions _chainOfFunctionsFirstTime;
		private CommonAbstractClasses.AChainOfFunctions _chainOfFunctionsSecondTime;

		private PI_DialogEnumContainer _dialogEnumContainer;

		private CommonInterfaces.IDialogController _dialogController;

		/// <summary>
		/// Defaults to true, so the long chain runs unless SetIsSceneEnteredSecondTime(false) is
		/// called before the press.
		/// </summary>
		private bool _isSceneEnteredSecondTime = true;

		#endregion  members

		#region публичные методы & поля

		#endregion  публичные методы & поля

		#region приватные и защищенные методы

		#region инициализация
		/// <summary>
		/// base.Awake runs first. The panel then starts blocked, with its collider off and its glow
		/// hidden, until SetPanelAsUnblocked is called.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			InitVariables();
			SetPanelAsBlocked();
		}
		#endregion инициализация

		public void InitIntermediary(PI_Intermediary intermediary)
		{
			_intermediary = intermediary;
		}

		public void InitDialogController(CommonInterfaces.IDialogController dialogController)
		{
			_dialogController = dialogController;
		}

		public void SetIsSceneEnteredSecondTime(bool boolValue)
		{
			_isSceneEnteredSecondTime = boolValue;
		}

		public void SetPanelAsBlocked()
		{
			_panelStatus = PI_PanelStatusEnum.BLOCKED;
			_collider.enabled = false;
			_glow.SetActive(false);
		}

		/// <summary>
		/// Enables input and starts the endless glow blink, which keeps running until the
		/// StopAllCoroutines call in OnPointerDown.
		/// </summary>
		public void SetPanelAsUnblocked()
		{
			_panelStatus = PI_PanelStatusEnum.UNBLOCKED;
			_collider.enabled = true;
			
			StartCoroutine(GlowAnimationOnPanel());
		}

		/// <summary>
		/// Blocking the panel first means only one press counts. StopAllCoroutines runs before the
		/// chain starts, so it stops the glow blink and any earlier chain, but not the new one. The
		/// flag does not change between the two ifs, so exactly one chain starts.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
			if (_panelStatus == PI_PanelStatusEnum.UNBLOCKED)
			{
				SetPanelAsBlocked();
				StopAllCoroutines();
				
				if(!_isSceneEnteredSecondTime)
				{
					AddFunctionsToChainFirstTime();
					StartCoroutine(StartLevelActions(_chainOfFunctionsFirstTime));
				}
				
				if(_isSceneEnteredSecondTime)
				{
					AddFunctionsToChainSecondTime();
					StartCoroutine(StartLevelActions(_chainOfFunctionsSecondTime));
				}
			}
		}

		private void InitVariables()
		{
			_chainOfFunctionsFirstTime = new InsidePlaneChain();
			_chainOfFunctionsSecondTime = new InsidePlaneChain();
			_dialogEnumContainer = new PI_DialogEnumContainer();
		}

		#region panel animation methods
		/// <summary>
		/// Toggles the glow every 0.5 s, which gives one full on-off cycle per second.
		/// </summary>
		private IEnumerator GlowAnimationOnPanel()
		{
			while (true)
			{
				yield return new WaitForSeconds(0.5f);
				bool isActive = _glow.activeSelf;
				_glow.SetActive(!isActive);
			}
		}
		#endregion

		#region action methods
		private float ShowBlueScreen()
		{
			_screen.SetActive(true);
			return 0f;
		}
		
		private float ShowDispatcher()
		{
			_dispatcher.SetActive(true);
			return 1f;
		}
		
		/// <summary>
		/// Waits the time the dialog returns plus 1 s. For example, a returned 3 gives a 4 s pause
		/// before HideDispatcher.
		/// </summary>
		private float DispatcherSayLoudAndClear()
		{
			_dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.LOUD_AND_CLEAR);
			float time = _dialogController.StartDialog(_dialogEnumContainer);
			return time+1f;
		}
		
		private float HideDispatcher()
		{
			_screen.SetActive(false);
			_dispatcher.SetActive(false);
			return 1f;
		}
		
		/// <summary>
		/// The returned 2 s is the last wait before StartLevelActions ends.
		/// </summary>
		private float CompletePanelActionsFirstTime()
		{
			_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_TWO_COMPLETED);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
			return 2f;
		}
		#endregion action methods
		
		#region chain specifics methods
		
		#region first time chain
		/// <summary>
		/// Links are appended on every call, but the press that calls this only counts once while
		/// the panel stays blocked. The waits are 0 s, 1 s, dialog time plus 1 s, 1 s and 2 s.
		/// </summary>
		private void AddFunctionsToChainFirstTime()
		{
			_chainOfFunctionsFirstTime.AddFunction(ShowBlueScreen);
			_chainOfFunctionsFirstTime.AddFunction(ShowDispatcher);
			_chainOfFunctionsFirstTime.AddFunction(DispatcherSayLoudAndClear);
			_chainOfFunctionsFirstTime.AddFunction(HideDispatcher);
			_chainOfFunctionsFirstTime.AddFunction(CompletePanelActionsFirstTime);
		}
		#endregion first time chain
		
		#region second time chain
		private float PilotTwoSayBoartRequestingPermissionToTakeOff()
		{
			_dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.BOART_IS_REQUESTING_PERMISSION_TO_TAKE_OFF);
			float time = _dialogController.StartDialog(_dialogEnumContainer);
			return time+1f;
		}
		
		private float DispatcherSayPermissionToTakeOffGranted()
		{
			_dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.PERMISSION_TO_TAKE_OFF_GRANTED);
			float time = _dialogController.StartDialog(_dialogEnumContainer);
			return time+1f;
		}
		
		private float PilotTwoSayThankYoStartingTotakeOff()
		{
			_dialogEnumContainer.SetDialogEnum(PI_DialogsEnum.THANK_YOU_STARTING_TO_TAKE_OFF);
			float time = _dialogController.StartDialog(_dialogEnumContainer);
			return time+1f;
		}
		
		private float CompletePanelActionsSecondTime()
		{
			_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_FIVE_COMPLETE);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
			return 2f;
		}
		
		/// <summary>
		/// Uses the same screen setup and teardown as the first-time chain, with three dialog links
		/// between them.
		/// </summary>
		private void AddFunctionsToChainSecondTime()
		{
			_chainOfFunctionsSecondTime.AddFunction(ShowBlueScreen);
			_chainOfFunctionsSecondTime.AddFunction(ShowDispatcher);
			_chainOfFunctionsSecondTime.AddFunction(PilotTwoSayBoartRequestingPermissionToTakeOff);
			_chainOfFunctionsSecondTime.AddFunction(DispatcherSayPermissionToTakeOffGranted);
			_chainOfFunctionsSecondTime.AddFunction(PilotTwoSayThankYoStartingTotakeOff);
			_chainOfFunctionsSecondTime.AddFunction(HideDispatcher);
			_chainOfFunctionsSecondTime.AddFunction(CompletePanelActionsSecondTime);
		}
		#endregion second time chain
		
		protected IEnumerator StartLevelActions(CommonAbstractClasses.AChainOfFunctions chainOfFunctions)
		{
			float time = 0;
			while (!chainOfFunctions.IsAllLinksOfChainExecuted())
			{
				time = chainOfFunctions.ExecuteLinkOfChainAndPrepareNextLink();
				yield return new WaitForSeconds(time);
			}
		}
		#endregion chain specifics methods
		
		

		#endregion приватные и защищенные методы

		#region обработчики событий

		#endregion обработчики событий
	}
}
