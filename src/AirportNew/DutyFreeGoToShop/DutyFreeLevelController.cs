/*
 * Drives the duty-free shop scene up to the mini-game. Zenject fills the controller fields through
 * Constructor. Start then sets the music and footsteps and builds a chain of timed steps: four
 * family moves, the fox, Peppa's dialog and loading the mini-game. It runs that chain in a
 * coroutine that waits each step's returned delay. It also plays laugh clips in random order,
 * hands Peppa and the sound manager to the dialog controller, starts the clouds and reads the
 * stored between-scenes parameters.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using FenveFen;

using AirportNew.CommonInterfaces;
using AirportNew.ImitationMainScenesLevelLoader;
using AirportNew.PrimitiveTypesInWrappers.Airport;
using AirportNew.Character;
using Assets.Game._Airport_New.Scripts.Telvivik;
using Zenject;
using AirportNew.CommonForDutyFreeAbstractClasses;

namespace AirportNew.DutyFreeGoToShop
{
	public class DutyFreeLevelController : ADutyFreeLevelController
	{
		public AudioStepsCrutch Steps;
		public AudioSource LaughSource;
		public AudioClip[] LaughClips;
		
		private ICharacterController _characterController;
		private ITransitionToMiniGameController _transitionToMiniGameController;
		private ICloudController _cloudController;
		private MiniGamesAndImitationMainScenesLevelLoader _miniGameLoader;
		
		private bool _isTwoPlusChosen;

		/// <summary>
		/// Zenject method injection; Start relies on every field set here and casts the character
		/// and dialog controllers to concrete types.
		/// </summary>
		[Inject]
		public void Constructor( ICharacterController characterController, AirportNew.SoundManager.ISoundManager soundManager, 
		IDialogController dialogController, ITransitionToMiniGameController transitionToMiniGameController, 
		ICloudController cloudController, AirportNew.ParametersBetweenScenesManager.IParametersBetweenScenesManager parametersBetweenScenesManager)
		{
			_characterController = characterController;
			_soundManager = soundManager;
			_dialogController = dialogController;
			_transitionToMiniGameController = transitionToMiniGameController;
			_cloudController = cloudController;
			_parametersBetweenScenesManager = parametersBetweenScenesManager;
		}
		
		void Start()
		{
			Assets.Game._Airport_New.Scripts._Telvivik.Airport3Parameters.SetBackMusic( 0.5f);
			
			CharactersController charactersController = _characterController as CharactersController;
			_miniGameLoader = new MiniGamesAndImitationMainScenesLevelLoader();
			charactersController.EnableIdleSittingAnimationsToExpectants();
			InitChainAndAddedFuctionsInIt();
			Steps.Play( 7);
			
			// The coroutine first waits 0.3 seconds, so InitOperations and
			// ExtractInputBetweenScenesParams below run before any chain link, including the
			// dialog that needs Peppa and the sound manager.
			StartCoroutine( StartFamilyMovining());
			// Started by name, so renaming PlayLaughSounds breaks this call without a compile
			// error.
			StartCoroutine( "PlayLaughSounds");
			InitOperations();
			ExtractInputBetweenScenesParams();
		}
		
		/// <summary>
		/// Links are added in this order, and each returns seconds to wait: 0.3 after Peppa, George
		/// and mama, 5.8 after papa, 0.2 after the fox, the dialog's length plus 0.03, then 0.
		/// </summary>
		private void InitChainAndAddedFuctionsInIt()
		{
			CharactersController charactersController = _characterController as CharactersController;
			
			_chainOfFunct = new MovingChain();
			_chainOfFunct.AddFunction( charactersController.MovePeppaToTheDutyFree);
			_chainOfFunct.AddFunction( charactersController.MoveGeorgeToTheDutyFree);
			_chainOfFunct.AddFunction( charactersController.MoveHippoMamaToTheDutyFree);
			_chainOfFunct.AddFunction( charactersController.MoveHippoPapaToTheDutyFree);
			_chainOfFunct.AddFunction( charactersController.MoveFoxAcrossTheHallToLeft);
			_chainOfFunct.AddFunction( PepaTalkHerMainDiaglog);
			_chainOfFunct.AddFunction( LoadMiniGame);
		}
		
		private float PepaTalkHerMainDiaglog()
		{
			Offset offset = new Offset( 0.03f);
			
			TypeOfDialogEnumContainer.DutyFreeDialogEnumContainer container = new TypeOfDialogEnumContainer.DutyFreeDialogEnumContainer( AirportEnums.DialogsDutyFreeEnum.DialogsDutyFreeEnum.START_DIALOG_ABOUT_SOUVENIRS);
			float delayFromOfDialog = _dialogController.StartDialog( container);
			
			return delayFromOfDialog + offset.GetOffset();;
		}
		
		private float GoToMiniGame()
		{
			float timeToWaitBeforeTransition = _transitionToMiniGameController.GetTimeToDelay();
			_transitionToMiniGameController.TransitionToMiniGame();
			return timeToWaitBeforeTransition;
		}

		/// <summary>
		/// Loops until the chain reports that all links have run, waiting the seconds each
		/// ExecuteLinkOfChainAndPrepareNextLink call returns.
		/// </summary>
		IEnumerator StartFamilyMovining()
		{
			float time = 0.3f;
			
			yield return new WaitForSeconds( time);
			
			while( !_chainOfFunct.IsAllLinksOfChainExecuted())
			{
				time = _chainOfFunct.ExecuteLinkOfChainAndPrepareNextLink();
				yield return new WaitForSeconds( time);
			}
		}
		
		private float LoadMiniGame()
		{
			SceneLoader.Instance.SwitchToScene( Scenes.DutyFreeMiniGame);
			return 0.0f;
		}
		
		private void InitOperations()
		{
			_soundManager.LoadSoundResources();
			( _dialogController as DutyFreeDialogController).SetPeppa( _characterController.GetCharacter( AirportEnums.DialogsDutyFreeEnum.FamilyEnum.PEPPA) as Peppa);
			_dialogController.SetSoundManager( _soundManager);
			_cloudController.StartMoveClouds();
		}

		protected sealed override void ExtractInputBetweenScenesParams()
		{
			// A stored parameter object of another type makes sceneParameter null, and the next
			// line throws.
			ParametrsBetweenDutyFreeAndDutyFreeMiniGame sceneParameter = _parametersBetweenScenesManager.DeSerializeFromMemory() as ParametrsBetweenDutyFreeAndDutyFreeMiniGame;
			_isTwoPlusChosen = sceneParameter.IsTwoPlusChosen();
		}
		
		IEnumerator PlayLaughSounds()
		{
			// Clip i is LaughClips[nums[i]], and after it plays the wait is its length plus 0.5 to
			// 2.5 seconds, for example 2.5 to 4.5 seconds for a 2-second clip, so the clips do not
			// overlap.
			List< int> nums = Assets.Game._Airport_New.Scripts.Telvivik.Utils.GenerateRandom( LaughClips.Length, 0, LaughClips.Length);
			
			for( int i = 0; i < LaughClips.Length; i++)
			{
				LaughSource.clip = LaughClips[ nums[i]];
				LaughSource.Play();
				yield return new WaitForSeconds( Random.Range( LaughSource.clip.length + 0.5f, LaughSource.clip.length + 2.5f));
			}
		}
	}
}
