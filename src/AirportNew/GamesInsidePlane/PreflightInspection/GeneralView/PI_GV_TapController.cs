/*
 * Holds the inspection panels grouped by section and carries out what happens when a section is
 * clicked. The level controller gives it an intermediary, which it passes to every panel, and a
 * sound manager for the engine panels. A click on an elevator, aileron or rudder panel blocks and
 * animates that whole section at once. One second later it invokes the section's COMPLETED action
 * through the intermediary. Engine panels work differently: they count clicks and complete only
 * when the count reaches the number of engine panels.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
	public class PI_GV_TapController : MonoBehaviour, I_PI_GV_TapControllerInitData, I_PI_GV_TapController
	{
		#region члены
		/// <summary>
		/// Elements are cast with as to I_PI_GV_PanelElevator and to its init-data interface, so
		/// every element must implement both.
		/// </summary>
		[SerializeField]
		[Header ("ELEVATORS")]
		private List<PI_GV_ABasePanel> _panelsElevators;
		
		[SerializeField]
		[Header ("AILERONS")]
		private List<PI_GV_ABasePanel> _panelsAilerons;

		[Header ("RUDDER")]
		[SerializeField]
		private PI_GV_ABasePanel _panelRudder;
		
		[SerializeField]
		[Header ("ENGINES")]
		private List<PI_GV_ABasePanel> _panelsEngines;
		
		#region не сериализованные
		/// <summary>
		/// Counts engine clicks since the last completion. The count is compared with
		/// _maxCountOfClicksOnEngines, which Awake sets to the size of the engine list.
		/// </summary>
		private int _counterOfClicksOnEngines;
		private int _maxCountOfClicksOnEngines;

		private PI_GV_ActionsEnumContainer _actionsEnumContainer;
		private PI_GV_Intermediary _intermediary;
		#endregion
		
		#endregion члены

		#region публичные методы и поля

		#endregion публичные методы и поля

		#region приватные и защищенные методы
		
		#region методы

		#region унаследованное
		private void Awake()
		{
			InitVariables();		
		}
		
		private void Start()
		{
			AssertVariables();
		}

		private void AssertVariables()
		{
		}
		#endregion унаследованное

		#region PI_GV_TapController
		
		/// <summary>
		/// Stores the intermediary before the per-section loops run, because those loops hand this
		/// same reference to every panel.
		/// </summary>
		public void InitIntermediary(PI_GV_Intermediary intermediary)
		{
			_intermediary = intermediary;
			InitIntermediaryInPanelElevators();
			InitIntermediaryInPanelAilerons();
			InitIntermediaryInPanelRudder();
			InitIntermediaryInPanelEngines();
		}

		public void InitSoundManager(ISoundManager soundManager)
		{
			for (int i = 0; i < _panelsEngines.Count; i++)
			{
				(_panelsEngines[i] as I_PI_GV_PanelEngineInitData).InitSoundManager(soundManager);
			}
		}

		public void BlockPanelsElevators()
		{
			for (int i = 0; i < _panelsElevators.Count; i++)
			{
				(_panelsElevators[i] as I_PI_GV_PanelElevator).BlockPanel();
			}
		}

		public void UnblockPanelsElevators()
		{
			for (int i = 0; i < _panelsElevators.Count; i++)
			{
				(_panelsElevators[i] as I_PI_GV_PanelElevator).UnblockPanel();
			}
		}
		
		/// <summary>
		/// Acts on the whole section, not only the clicked panel. Every elevator panel is blocked,
		/// so further clicks have no effect, and every one is animated. Completion fires after the
		/// 1 s wait in CompletedPanelElevators.
		/// </summary>
		public void ClickedOnPanelElevators()
		{
			for (int i = 0; i < _panelsElevators.Count; i++)
			{
				I_PI_GV_PanelElevator panelElevator = (_panelsElevators[i] as I_PI_GV_PanelElevator);
				panelElevator.BlockPanel();
				panelElevator.PlayPanelAnimation();
			}
			
			StartCoroutine(CompletedPanelElevators());
		}

		public void BlockPanelsAilerons()
		{
			for (int i = 0; i < _panelsAilerons.Count; i++)
			{
				(_panelsAilerons[i] as I_PI_GV_PanelAileron).BlockPanel();
			}
		}

		public void UnblockPanelsAilerons()
		{
			for (int i = 0; i < _panelsAilerons.Count; i++)
			{
				(_panelsAilerons[i] as I_PI_GV_PanelAileron).UnblockPanel();
			}
		}
		
		public void ClickedOnPanelAilerons()
		{
			for (int i = 0; i < _panelsAilerons.Count; i++)
			{
				I_PI_GV_PanelAileron panelAileron = (_panelsAilerons[i] as I_PI_GV_PanelAileron);
				panelAileron.BlockPanel();
				panelAileron.PlayPanelAnimation();
			}
			
			StartCoroutine(CompletedPanelAilerons());
		}

		public void BlockPanelRudder()
		{
			
			(_panelRudder as I_PI_GV_PanelRudder).BlockPanel();
		}


		public void UnblockPanelRudder()
		{
			(_panelRudder as I_PI_GV_PanelRudder).UnblockPanel();
		}
		
		/// <summary>
		/// There is only one rudder panel, so there is no loop; otherwise this works like the other
		/// sections.
		/// </summary>
		public void ClickedOnPanelRudder()
		{
			I_PI_GV_PanelRudder rudder = (_panelRudder as I_PI_GV_PanelRudder);
				rudder.BlockPanel();
				rudder.PlayPanelAnimation();

				StartCoroutine(CompletedPanelRudder());
		}
		
		public void BlockPanelsEngines()
		{
			for (int i = 0; i < _panelsEngines.Count; i++)
			{
				(_panelsEngines[i] as I_PI_GV_PanelEngine).BlockPanel();
			}
		}

		public void UnblockPaneslEngines()
		{
			for (int i = 0; i < _panelsEngines.Count; i++)
			{
				(_panelsEngines[i] as I_PI_GV_PanelEngine).UnblockPanel();
			}
		}

		/// <summary>
		/// Engines complete by count rather than on the first click. Engine panels are not blocked
		/// here.
		/// </summary>
		public void ClickedOnPanelEngines()
		{
			CheckCompletePanelEngines();
		}
		#endregion PI_GV_TapController

		#region другие методы

		#region initialization
		private void InitVariables()
		{
			// Read once in Awake, so engine panels added to the list later do not raise the click
			// target.
			_maxCountOfClicksOnEngines = _panelsEngines.Count;
			_actionsEnumContainer = new PI_GV_ActionsEnumContainer();
		}

		private void InitIntermediaryInPanelElevators()
		{
			for (int i = 0; i < _panelsElevators.Count; i++)
			{
				(_panelsElevators[i] as I_PI_GV_PanelElevatorInitData).InitIntermediary(_intermediary);
			}
		}
		
		private void InitIntermediaryInPanelAilerons()
		{
			for (int i = 0; i < _panelsAilerons.Count; i++)
			{
				(_panelsAilerons[i] as I_PI_GV_PanelAileronInitData).InitIntermediary(_intermediary);
			}
		}
		
		private void InitIntermediaryInPanelRudder()
		{
			(_panelRudder as I_PI_GV_PanelRudderInitData).InitIntermediary(_intermediary);
		}

		private void InitIntermediaryInPanelEngines()
		{
			for (int i = 0; i < _panelsEngines.Count; i++)
			{
				(_panelsEngines[i] as I_PI_GV_PanelEngineInitData).InitIntermediary(_intermediary);
			}
		}
		#endregion initialization

		/// <summary>
		/// The shared container gets its enum set right before the invoke. The 1 s wait sits
		/// between the panel animations starting and the level controller building the next chain.
		/// </summary>
		private IEnumerator CompletedPanelElevators()
		{
			yield return new WaitForSeconds(1.0f);
			_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_ELEVATORS);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
		}
		
		private IEnumerator CompletedPanelAilerons()
		{
			yield return new WaitForSeconds(1.0f);
			_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_AILERONS);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
		}
		
		private IEnumerator CompletedPanelRudder()
		{
			yield return new WaitForSeconds(1.0f);
			_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_RUDDER);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
		}
		
		private IEnumerator CompletedPanelEngines()
		{
			yield return new WaitForSeconds(1.0f);
			_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_ENGINES);
			_intermediary.InvokeLoadLevelAndOtherActions(_actionsEnumContainer);
		}

		/// <summary>
		/// Example with three engine panels: clicks 1 and 2 only increment the counter. Click 3
		/// matches, resets the counter to 0 and starts the completion coroutine.
		/// </summary>
		private void CheckCompletePanelEngines()
		{
			_counterOfClicksOnEngines++;
			if (_counterOfClicksOnEngines.Equals(_maxCountOfClicksOnEngines))
			{
				_counterOfClicksOnEngines = 0;
				
				StartCoroutine(CompletedPanelEngines());
			}
		}
		#endregion другие методы

		#endregion методы

		#region обработчики событий

		#endregion обработчики событий
		
		#endregion приватные и защищенные методы
	}
}
