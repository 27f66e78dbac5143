/*
 * A lever panel that, when unblocked, hides the small banner and shows and blinks its glow. When
 * pressed, it snaps the lever to its end point and reports PART_SIX_COMPLETE through the
 * intermediary.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_PanelLeverBig : PI_ABasePanel, IPointerDownHandler, I_PI_PanelLeverBigInitData, I_PI_PanelLeverBig
	{
		#region members

		#region serializableMembers

		[SerializeField] [Header("LEVERS")] private Transform _lever;
		[SerializeField] private Transform _endPointOfLever;

		[Header("GLOW")]
		[SerializeField]
		private GameObject _glow;
		#endregion serializableMembers

		#endregion  members

		#region публичные методы & поля

		#endregion  публичные методы & поля

		#region приватные и защищенные методы

		#region инициализация
		protected override void Awake()
		{
			base.Awake();
			SetPanelAsBlocked();
		}
		#endregion инициализация

		public void InitIntermediary(PI_Intermediary intermediary)
		{
			_intermediary = intermediary;
		}

		public void SetPanelAsBlocked()
		{
			_panelStatus = PI_PanelStatusEnum.BLOCKED;
			_collider.enabled = false;
			_glow.SetActive(false);
		}

		public void SetPanelAsUnblocked()
		{
			_panelStatus = PI_PanelStatusEnum.UNBLOCKED;
			_collider.enabled = true;
			
			ManagerGoogle.Instance.HideSmallBanner(true);

			_glow.SetActive(true);

			StartCoroutine(GlowAnimationOnPanel());
		}

		/// <summary>
		/// Only a press on an unblocked panel counts. CompletePanelActions blocks the panel, so the
		/// lever moves and the action fires once per unblock.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
			if (_panelStatus == PI_PanelStatusEnum.UNBLOCKED)
			{
				AudioController.PlaySound("Shtyrval");
				MoveLeverToEndPosition();
				CompletePanelActions();
			}
		}

		private void MoveLeverToEndPosition()
		{
			// Snaps the lever at once by copying the world position, with no tween.
			_lever.position = _endPointOfLever.position;
		}

		#region panel animation methods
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
		
		/// <summary>
		/// StopAllCoroutines ends the glow blink before SetPanelAsBlocked hides the glow, so the
		/// blink cannot turn it back on.
		/// </summary>
		private void CompletePanelActions()
		{
			StopAllCoroutines();
			SetPanelAsBlocked();
			_actionsEnumContainer.SetActionEnum(PI_ActionsEnum.PART_SIX_COMPLETE);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
		}

		#endregion приватные и защищенные методы

		#region обработчики событий

		#endregion обработчики событий
	}
}
