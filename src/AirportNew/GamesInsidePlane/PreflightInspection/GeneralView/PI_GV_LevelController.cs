/*
 * Runs a four-step inspection scene in a fixed order: elevators, ailerons, rudder, then engines.
 * Each step is a chain of timed functions run by StartLevelActions. A chain ends by zooming the
 * camera onto a plane part and unblocking that part's panels through the tap controller. Panel
 * clicks and step completions come back as actions registered on the intermediary: clicks are
 * forwarded to the tap controller, and each completion builds and runs the next chain. After the
 * engines step the camera pulls back and the scene switches two seconds later, while a background
 * plane animation is retriggered every ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Zenject;
using AirportNew.SoundManager;
using FenveFen;


namespace AirportNew.GamesInsidePlane.PreflightInspection.GeneralView
{
	public class PI_GV_LevelController : CommonAbstractClasses.ABaseLevelController
	{
	private CommonAbstractClasses.AChainOfFunctions _chainOfFunctSectionElevators;
	private CommonAbstractClasses.AChainOfFunctions _chainOfFunctSectionAilerons;
	private CommonAbstractClasses.AChainOfFunctions _chainOfFunctSectionRudder;
	private CommonAbstractClasses.AChainOfFunctions _chainOfFunctSectionEngines;
	
	private PI_GV_ActionsEnumContainer _actionsEnumContainer;
	private PI_GV_Intermediary _intermediary;
	

	/// <summary>
	/// Background plane animators. This list must hold at least one Animator, because FlyBGPlane
	/// picks an index from 0 to Count-1.
	/// </summary>
	[SerializeField] List<Animator> _planes = new List<Animator>();

	#region не сериализованные члены
	private bool _isTwoPlusChosen = false;
	
	private I_PI_GV_TapControllerInitData _tapControllerInitData;
	private I_PI_GV_TapController _tapController;
	#endregion не сериализованные члены

	#region обработчики событий

	[Inject]
	public void Constructor(I_PI_GV_TapControllerInitData tapControllerInitData, ISoundManager soundManager, I_PI_GV_TapController tapController)
	{
		_tapControllerInitData = tapControllerInitData;
		_soundManager = soundManager;
		_tapController = tapController;
	}
	#endregion обработчики событий

	#region unity mono methods
	/// <summary>
	/// The order matters. InitVariables creates the intermediary and the container,
	/// InitIntermidiary then registers handlers on them, and only after that is the intermediary
	/// handed to the tap controller.
	/// </summary>
	private void Awake()
	{
		_soundManager.LoadSoundResources();
		InitVariables();
		InitIntermidiary();
		DataTransferToControllers();
	}

	private void Start()
	{
		AssertVariables();
		AddFunctionsToChainElevators();
		// The elevators chain is filled here rather than in Awake. Later sections are started only
		// by the completion handlers.
		StartCoroutine(StartLevelActions(_chainOfFunctSectionElevators));
		StartCoroutine(FlyBGPlane());
	}
	#endregion unity mono methods

	#region методы

	#region unity MonoBehaviour methods

	private void AssertVariables()
	{
	}
	
	#region sprites animation
	/// <summary>
	/// Random.Range(0, 2) on ints gives 0 or 1, so each side trigger is chosen about half the time,
	/// on a random animator. After 10 s the coroutine starts a fresh copy of itself and ends, so
	/// only one loop is live at a time.
	/// </summary>
	private IEnumerator FlyBGPlane()
	{
		if ((Random.Range(0, 2))==0)
		{
			_planes[Random.Range(0, _planes.Count)].SetTrigger("side1");
		}
		else
		{
			_planes[Random.Range(0, _planes.Count)].SetTrigger("side2");
		}

		yield return new WaitForSeconds(10);
		
		StartCoroutine(FlyBGPlane());
	}
	#endregion
	
	#region initialization
	private void InitVariables()
	{
		_chainOfFunctSectionElevators = new InsidePlaneChain();
		_chainOfFunctSectionAilerons = new InsidePlaneChain();
		_chainOfFunctSectionRudder = new InsidePlaneChain();
		_chainOfFunctSectionEngines = new InsidePlaneChain();

		_actionsEnumContainer = new PI_GV_ActionsEnumContainer();
		_intermediary = new PI_GV_Intermediary(this);
	}
	#endregion initialization
	
	private void ClickdedOnPanelElevators()
	{
		_tapController.ClickedOnPanelElevators();
	}

	private void ClickdeOnPanelAilerons()
	{
		_tapController.ClickedOnPanelAilerons();
	}

	private void ClickdeOnPanelRudder()
	{
		_tapController.ClickedOnPanelRudder();
	}

	private void ClickedOnPanelEngines()
	{
		_tapController.ClickedOnPanelEngines();
	}

	/// <summary>
	/// Completion handlers link the sections. Each one fills the next section's chain and runs it,
	/// so the section order depends on which COMPLETED action fires.
	/// </summary>
	private void CompletedSectionElevators()
	{
		AddFunctionsToChainAilerons();
		StartCoroutine(StartLevelActions(_chainOfFunctSectionAilerons));
	}

	private void CompletedSectionAilerons()
	{
		AddFunctionsToChainRudder();
		StartCoroutine(StartLevelActions(_chainOfFunctSectionRudder));
	}

	private void CompletedSectionRudder()
	{
		AddFunctionsToChainEngines();
		StartCoroutine(StartLevelActions(_chainOfFunctSectionEngines));
	}

	/// <summary>
	/// The last section ends the scene. The camera returns to the wide Back view with a 1 s tween,
	/// and the scene switch follows 2 s later, after that tween has finished.
	/// </summary>
	private void CompletedSectionEngines()
	{
		CameraMove(PlanePart.Back);
		StartCoroutine(DelayedLoadNextLevel(2f));
	}

	private IEnumerator DelayedLoadNextLevel(float timeDelay)
	{
		yield return new WaitForSeconds(timeDelay);
		SceneLoader.Instance.SwitchToScene(Scenes.PreflightInspection);
	}
	
	/// <summary>
	/// One container is reused for every registration. Its enum is set just before each SetAction
	/// call, which pairs that enum with the handler passed. The four CLICKED actions forward to the
	/// tap controller, and the four COMPLETED actions advance the section sequence.
	/// </summary>
	private void InitIntermidiary()
	{
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_ELEVATORS);
		_intermediary.SetAction(_actionsEnumContainer, ClickdedOnPanelElevators);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_AILERONS);
		_intermediary.SetAction(_actionsEnumContainer, ClickdeOnPanelAilerons);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_RUDDER);
		_intermediary.SetAction(_actionsEnumContainer, ClickdeOnPanelRudder);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.CLICKED_ON_PANEL_ENGINES);
		_intermediary.SetAction(_actionsEnumContainer, ClickedOnPanelEngines);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_ELEVATORS);
		_intermediary.SetAction(_actionsEnumContainer, CompletedSectionElevators);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_AILERONS);
		_intermediary.SetAction(_actionsEnumContainer, CompletedSectionAilerons);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_RUDDER);
		_intermediary.SetAction(_actionsEnumContainer, CompletedSectionRudder);
		
		_actionsEnumContainer.SetActionEnum(PI_GV_ActionsEnum.COMPLETED_PANEL_ENGINES);
		_intermediary.SetAction(_actionsEnumContainer, CompletedSectionEngines);
	}

	/// <summary>
	/// Passes the tap controller the same intermediary, so the COMPLETED actions it invokes reach
	/// the handlers registered above. It also passes the sound manager, which goes on to the engine
	/// panels.
	/// </summary>
	private void DataTransferToControllers()
	{
		_tapControllerInitData.InitIntermediary(_intermediary);
		_tapControllerInitData.InitSoundManager(_soundManager);
	}

	protected override void ExtractInputBetweenScenesParams()
	{
	}
	#endregion унаследованное
	
	#region другие методы

	#region chain method

	/// <summary>
	/// Each chain link returns the number of seconds StartLevelActions waits before running the
	/// next link. This link only gives a 1 s pause.
	/// </summary>
	private float DelayBeforStartOfChain()
	{
		return 1;
	}

	private float PilotSayCheckElevators()
	{
		float time = _soundManager.PlayVoice("p1-5");
		return time;
	}

	/// <summary>
	/// Zooms onto the elevators and unblocks their panels. The returned 1 s equals the camera tween
	/// length.
	/// </summary>
	private float DisableBlockingPanelsElevators()
	{
		CameraMove(PlanePart.Elevators);
		_tapController.UnblockPanelsElevators();
		return 1;
	}
	
	/// <summary>
	/// The camera is sent to the Back view as soon as the chain is built, before its first link
	/// runs. Trace: wait 1 s, play the voice and wait the time it returns, then zoom and unblock,
	/// wait 1 s, and the coroutine ends.
	/// </summary>
	private void AddFunctionsToChainElevators()
	{
		CameraMove(PlanePart.Back);
		_chainOfFunctSectionElevators.AddFunction(DelayBeforStartOfChain);
		_chainOfFunctSectionElevators.AddFunction(PilotSayCheckElevators);
		_chainOfFunctSectionElevators.AddFunction(DisableBlockingPanelsElevators);
	}
	
	private float PilotSecondSayElevatorsIsOk()
	{
		float time = _soundManager.PlayVoice("p2-6");
		return time;
	}
	
	private float PilotSayCheckAilerons()
	{
		float time = _soundManager.PlayVoice("p1-6");
		return time;
	}

	private float DisableBlockingPanelsAilerons()
	{
		CameraMove(PlanePart.Ailerons);
		_tapController.UnblockPanelsAilerons();
		return 1;
	}
	
	private void AddFunctionsToChainAilerons()
	{
		CameraMove(PlanePart.Back);
		_chainOfFunctSectionAilerons.AddFunction(DelayBeforStartOfChain);
		_chainOfFunctSectionAilerons.AddFunction(PilotSecondSayElevatorsIsOk);
		_chainOfFunctSectionAilerons.AddFunction(PilotSayCheckAilerons);
		_chainOfFunctSectionAilerons.AddFunction(DisableBlockingPanelsAilerons);
	}
	
	private float PilotSecondSayAileronsIsOk()
	{
		float time = _soundManager.PlayVoice("p2-7");
		return time;
	}

	private float PilotSayCheckRudder()
	{
		float time = _soundManager.PlayVoice("p1-7");
		return time;
	}

	private float DisableBlockingPanelRudder()
	{
		CameraMove(PlanePart.Rudder);
		_tapController.UnblockPanelRudder();
		return 1;
	}
	
	private void AddFunctionsToChainRudder()
	{
		CameraMove(PlanePart.Back);
		_chainOfFunctSectionRudder.AddFunction(DelayBeforStartOfChain);
		_chainOfFunctSectionRudder.AddFunction(PilotSecondSayAileronsIsOk);
		_chainOfFunctSectionRudder.AddFunction(PilotSayCheckRudder);
		_chainOfFunctSectionRudder.AddFunction(DisableBlockingPanelRudder);
	}
	
	private float PilotSecondSayRudderIsOk()
	{
		float time = _soundManager.PlayVoice("p2-8");
		return time;
	}
	
	private float PilotSayStartAllEngines()
	{
		float time = _soundManager.PlayVoice("p1-8");
		return time;
	}

	private float DisableBlockingPanelsEngines()
	{
		CameraMove(PlanePart.Engine);
		_tapController.UnblockPaneslEngines();
		return 1;
	}

	private void AddFunctionsToChainEngines()
	{
		CameraMove(PlanePart.Back);
		_chainOfFunctSectionEngines.AddFunction(DelayBeforStartOfChain);
		_chainOfFunctSectionEngines.AddFunction(PilotSecondSayRudderIsOk);
		_chainOfFunctSectionEngines.AddFunction(PilotSayStartAllEngines);
		_chainOfFunctSectionEngines.AddFunction(DisableBlockingPanelsEngines);
	}
	
	/// <summary>
	/// Runs one link per loop and waits the seconds that link returns. A chain whose links have all
	/// run ends at once. Example: with returns of 1, 2.5 and 1, the links fire at 0 s, 1 s and 3.5
	/// s.
	/// </summary>
	protected IEnumerator StartLevelActions(CommonAbstractClasses.AChainOfFunctions chainOfFunctions)
	{
		float time = 0;
		while (!chainOfFunctions.IsAllLinksOfChainExecuted())
		{
			time = chainOfFunctions.ExecuteLinkOfChainAndPrepareNextLink();
			yield return new WaitForSeconds(time);
		}
	}

	#endregion chain method

	#region other methods

	/// <summary>
	/// Joins a 1 s ortho-size tween and a 1 s move into one DOTween sequence, so the zoom and the
	/// pan run together. The camera keeps its current z. A part not listed in the switch leaves the
	/// sequence empty and the camera stays still.
	/// </summary>
	private void CameraMove(PlanePart part)
	{
		var sequence = DOTween.Sequence();

		switch (part)
		{
			case PlanePart.Back:
				sequence.Join(Camera.main.DOOrthoSize(4.5f, 1))
						.Join(Camera.main.transform.DOMove(new Vector3(0, 0, Camera.main.transform.position.z), 1));
				break;
			case PlanePart.Elevators:
				sequence.Join(Camera.main.DOOrthoSize(1.5f, 1))
						.Join(Camera.main.transform.DOMove(new Vector3(-3.4f, 1.94f, Camera.main.transform.position.z), 1));
				break;
			case PlanePart.Ailerons:
				sequence.Join(Camera.main.DOOrthoSize(2.85f, 1))
						.Join(Camera.main.transform.DOMove(new Vector3(-1.24f, 0.57f, Camera.main.transform.position.z), 1));
				break;
			case PlanePart.Rudder:
				sequence.Join(Camera.main.DOOrthoSize(2f, 1))
						.Join(Camera.main.transform.DOMove(new Vector3(-3.86f, 2.49f, Camera.main.transform.position.z), 1));
				break;
			case PlanePart.Engine:
				sequence.Join(Camera.main.DOOrthoSize(2.4f, 1))
						.Join(Camera.main.transform.DOMove(new Vector3(-0.17f, 0.18f, Camera.main.transform.position.z), 1));
				break;
		}
	}
	#endregion other methods

	#endregion другие методы

	#endregion методы
	}
}
