/*
 * Menu button that toggles a pause panel. Opening slides the panel to a fixed position, then mutes
 * sound and stops game time. Closing restarts time, slides the panel back and turns sound on. The
 * button is disabled during each slide, so a toggle cannot begin while another is still moving.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ButtonMenu
{
	public class ClickOnMenu : MonoBehaviour
	{

		private const float timeToMakeTweenWithPanel = 0.5f;

		[SerializeField]
		private RectTransform panelWithButtons;

		private Vector3 targetPosition;
		private Vector3 startPosition;

		private SoudsAndMusicHandler1 soudsAndMusicHandler;
		private TimeScaleHelper.TimeScaleHadnler1 timeScaleHadnler;

		private bool isClicked;

		private Button selfButton;

		private void Awake()
		{
			isClicked = false;

			targetPosition = new Vector3(1.75f, -213.1f, 0);
			// The panel's anchored position at load becomes the home position it returns to when
			// closing.
			startPosition = panelWithButtons.anchoredPosition;

			selfButton = GetComponent<Button>();
		}

		private void Start()
		{
			// Requires SoundManager.Instanse to exist with an AudioSource by the time Start runs.
			AudioSource audioSource = SoundManager.Instanse.gameObject.GetComponent<AudioSource>();

			timeScaleHadnler = TimeScaleHelper.TimeScaleHadnler1.GetInstanse();

			soudsAndMusicHandler = new SoudsAndMusicHandler1(audioSource);

		}

		public void ClickOnMenuButton()
		{
			selfButton.interactable = false;

			if(!isClicked)
			{
				SetPause();

				isClicked = true;
				// Time is stopped only in OnComplete, because DOTween tweens advance by scaled
				// time by default and a zero time scale would freeze the slide.
				panelWithButtons.DOAnchorPos(targetPosition, timeToMakeTweenWithPanel).OnComplete(
					() => StopGameTimeAndTurnOfSounds());
			}
			else if(isClicked)
			{
				// Time restarts before the return slide so the tween can advance.
				StartGameTime();
				isClicked = false;
				panelWithButtons.DOAnchorPos(startPosition, timeToMakeTweenWithPanel).OnComplete(() => {selfButton.interactable = true;});
                TurnSoundsOn();
                // SetPause runs on both opening and closing, and each time it calls OnPauseEnter
                // on the active scene's pause handler.
                SetPause();
            }
		}

		private void TurnSoundsOff()
		{

			soudsAndMusicHandler.TurnSoundsOff();
			AudioController.Pause(true);
			

			return;
		}

		private void TurnSoundsOn()
		{
			soudsAndMusicHandler.TurnSoundsOn();
			AudioController.Pause(false);

		}

		private void StopGameTimeAndTurnOfSounds()
		{
			selfButton.interactable = true;
			TurnSoundsOff();
			timeScaleHadnler.StopGameTime();
		}
		
		private void StartGameTime()
		{
			timeScaleHadnler.StartGameTime();
		}

		private void SetPause()
		{
			string sceneName = SceneManager.GetActiveScene().name;
			// Only the scenes named "Game1Remade" and "XRay" have a pause hook; in any other scene
			// this does nothing.
			switch (sceneName)
			{
				case "Game1Remade":
					Assets.Game._Airport_New.Scripts.Telvivik.LuggageCompartmentMain.Instance.OnPauseEnter();
					break;
				case "XRay":
					XRayPause.Instance.OnPauseEnter();
					break;
			}
		}
	}
}
