/*
 * Clickable panel that starts blocked; once unblocked it blinks a glow object, and each pointer
 * press moves one lever to its end point, greens one indicator after 0.4 seconds and counts the
 * press. When the count reaches _maxClickCount the panel blocks itself and has the intermediary
 * run the action mapped to its panel name, so InitIntermediary must be called before the last
 * press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_Panel : PI_ABasePanel, IPointerDownHandler, I_PI_PanelInitData, I_PI_BasePanel, I_PI_Panel
	{
		[Header("NAME")]
		[SerializeField] private PI_PanelNamesEnum _panelName;
		
		[SerializeField]
		[Header("LEVERS")] 
		private List<Transform> _levers;
		[SerializeField] private List<Transform> _endPointsOfLevers;

		[SerializeField]
		[Header("INDICATORS")]
		private List<SpriteRenderer> _indicators;
		[SerializeField] private Sprite _spriteIndicatorGreen;
		
		[Header("GLOW")]
		[SerializeField] private GameObject _glow;

		private Coroutine _coroutineGlow;

		private int _counterOfClicks;
		

		/// <summary>
		/// base.Awake must run first, because blocking disables the Collider2D it caches.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			SetPanelAsBlocked();
		}

		protected override void Start()
		{
			base.Start();
		}

		public void InitIntermediary(PI_Intermediary intermediary)
		{
			_intermediary = intermediary;
		}
		
		public void SetPanelAsBlocked()
		{
			_panelStatus = PI_PanelStatusEnum.BLOCKED;
			_collider.enabled = false;
			_glow.SetActive(false);
			// Null on the first call from Awake, before any glow coroutine has started.
			if(_coroutineGlow != null)
				StopCoroutine(_coroutineGlow);
		}

		public void SetPanelAsUnblocked()
		{
			_panelStatus = PI_PanelStatusEnum.UNBLOCKED;
			_collider.enabled = true;
			_glow.SetActive(true);
			_coroutineGlow = StartCoroutine(GlowAnimationOnPanel());
		}

		public void RestorePanelLookAsItWasFirstTimeCompleted()
		{
			RestoreLeversLook();
			RestoreIndicatorsLook();
		}
		
		public void OnPointerDown(PointerEventData eventData)
		{
			// Indicator and lever use the count before it is increased, so press n touches element
			// n counting from zero; the lists need at least _maxClickCount entries.
			if (_panelStatus == PI_PanelStatusEnum.UNBLOCKED)
			{
				ActivateIndicator();
				MoveLeverToEndPosition();
				IncreaseClickCount();
			}
		}

		private void IncreaseClickCount()
		{
			_counterOfClicks++;
			// With _maxClickCount 3, presses use indexes 0, 1 and 2, and the third press raises
			// the count to 3 and completes the panel.
			if (_counterOfClicks == _maxClickCount)
			{
				CompletePanelActions();
			}
		}
		
		private void ActivateIndicator()
		{
			// The index is copied into the coroutine, so the increment that follows does not
			// change which indicator turns green.
			StartCoroutine(DelayedActivationOfIndicator(_counterOfClicks, 0f));	
		}

		private IEnumerator DelayedActivationOfIndicator(int indexOfIndicator, float additionalDelay)
		{
			float totalDelay = 0.4f + additionalDelay;
			yield return new WaitForSeconds(totalDelay);
			_indicators[indexOfIndicator].sprite = _spriteIndicatorGreen;
		}

		private void MoveLeverToEndPosition()
		{
			AudioController.PlaySound("Richagi", AudioController.StreamGroup.FX);	
			Transform lever = _levers[_counterOfClicks];
			Transform endPoint = _endPointsOfLevers[_counterOfClicks];

			lever.position = endPoint.position;
			lever.rotation = endPoint.rotation;
		}

		private IEnumerator GlowAnimationOnPanel()
		{
			// Toggles the glow every 0.5 seconds, one full blink per second, until
			// SetPanelAsBlocked stops it.
			while (true)
			{
			    yield return new WaitForSeconds(0.5f);
				bool isActive = _glow.activeSelf;
				_glow.SetActive(!isActive);
			}
		}

		private void CompletePanelActions()
		{
			SetPanelAsBlocked();
			CheckPanelNameAndMoveToNextPart();
		}

		
		private void CheckPanelNameAndMoveToNextPart()
		{
			// Any other panel name completes without notifying the intermediary.
			switch (_panelName)
			{
				case PI_PanelNamesEnum.PANEL_LEFT:
					_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_ONE_COMPLETED);
					_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
					break;
						
				case PI_PanelNamesEnum.PANEL_CENTER:
					_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_THREE_COMPLETED);
					_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
					break;
						
				case PI_PanelNamesEnum.PANEL_RIGHT:
					_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_FOUR_COMPLETED);
					_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
					break;
				
				default:
					break;
			}
		}

		private void RestoreLeversLook()
		{
			// Sets every lever to its end point regardless of the press count; _endPointsOfLevers
			// must be at least as long as _levers.
			for (int i = 0; i < _levers.Count; i++)
			{
				var lever = _levers[i];
				var endPoint = _endPointsOfLevers[i];
				
				lever.position = endPoint.position;
				lever.rotation = endPoint.rotation;
			}
		}

		private void RestoreIndicatorsLook()
		{
			for (int i = 0; i < _indicators.Count; i++)
			{
				_indicators[i].sprite = _spriteIndicatorGreen; 
			}
		}
	}
}
