/*
 * Holds the shared PlayerPrefs key names and music clip names that scenes read and write, plus a
 * helper that starts a random background track. A scene component also hands duty-free mini-game
 * parameters to the next scene through the injected parameters manager when it is destroyed.
 */
using System;
using AirportNew.DutyFreeGoToShop;
using AirportNew.ParametersBetweenScenesManager;
using UnityEngine;
using Zenject;

namespace Assets.Game._Airport_New.Scripts._Telvivik
{
    public static class Airport3Parameters
    {
        public static string PREFLIGHT_SCENE_ENTERED_SECOND_TIME = "isPLEnteredSecondTime";
        public static string SM_SCENE_ENTERED_SECOND_TIME = "_isSMEnteredSecondTime";
        public static string IS_TWO_PLUS_CHOOSEN = "IsTwoPlusChosen";

	    public static string SCENES_GAMES_COMPLETE = "scenes_games_complete";
	    public static string SCENES_AFTER_COMPLETE = "scenes_after_complete";

	    public static string FLIGHT_GAME_PURCHASED = "flight_purchased";
	    public static string FLIGHT_GAME_TUTORIAL_SHOWN = "flight_tutorial_shown";

	    public static string MAIN_BACKMUSIC = "GameBackground";
	    public static string FLIGHT_MUSIC = "musik_fon";

	    public static string[] BACKMUSIC_ARRAY = {
		    "menu_melody",
		    "music_packing",
		    "MenuBack"
	    };

	    /// <summary>
	    /// Random.Range with int bounds excludes the upper bound, so the index covers every entry,
	    /// for example 0 to 2 for three tracks.
	    /// </summary>
	    public static void SetBackMusic(float volume)
	    {
		    int random = UnityEngine.Random.Range(0, BACKMUSIC_ARRAY.Length);
		    AudioController.PlayMusic(BACKMUSIC_ARRAY[random]);
		    AudioController.SetMusicVolume(volume);
	    }
    }

	
	class Airport3ParametersBetweenScenes : MonoBehaviour
	{
		private IParametersBetweenScenesManager _parametersBetweenScenesManager;
		/// <summary>
		/// Not reassigned anywhere in this class, so the exported flag stays true.
		/// </summary>
		private bool _isTwoPlusChosen = true; 
		/// <summary>
		/// Zenject calls this method during injection, so the manager is set before OnDestroy can
		/// run.
		/// </summary>
		[Inject]
		public void Constructor(IParametersBetweenScenesManager parametersBetweenScenesManager)
		{
			_parametersBetweenScenesManager = parametersBetweenScenesManager;
		}

		/// <summary>
		/// The export runs on destruction, which normally happens while the scene unloads, so the
		/// next scene finds the parameters already in memory.
		/// </summary>
		private void OnDestroy()
		{
			SetExportParametersForNextScene();
		}

		private void SetExportParametersForNextScene()
		{
			var parameters = new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(
				AirportNew.AirportEnums.DialogsDutyFreeEnum.FamilyEnum.PEPPA,
AirportNew.AirportEnums.DialogsDutyFreeEnum.FamilyEnum.PEPPA,
				"hp-40", _isTwoPlusChosen); 

			_parametersBetweenScenesManager.SerializeInMemory(parameters);
		}
	}

}
