/*
 * Builds the payment step of a level and drives its panel animations. Awake finds four passport
 * and stamp panels by tag and picks one at random, using the two-plus choice read from
 * ChosenCountryAndGameModeContainer1. It destroys the other three, publishes the chosen panel
 * through ServiceContainer1 and hides it. After that, events from EventsManager1 show the panel
 * (drag-to-table panels slide down and fade their images in), fade it out and slide it back, or
 * load the menu scene. Awake must look up the panels and the table canvas before SetPayment
 * destroys some of them, and InitVectros must run after SetPayment because it reads the chosen
 * panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasController1 : MonoBehaviour
{	
	//passport
	private GameObject commonPasportFivePlus;
	private GameObject commonPasportTwoPlus;

	//stamp
	private GameObject stampPasportFivePlus;
	private GameObject stampPasportTwoPlus;

	private GameObject tableCanvas;

	private GameObject currentGameType;

	[SerializeField]
	private GameObject goToMenu;

	/// <summary>
	/// Anchored position the panel slides back to; only captured for drag-to-table panels,
	/// otherwise it keeps the default Vector3.zero.
	/// </summary>
	private Vector3 startPosition;
	/// <summary>
	/// Fixed anchored position the panel slides down to when it is shown.
	/// </summary>
	private Vector3 endPostion;

	private bool IsTwoPlusChoose;
	/// <summary>
	/// Set to true in both two-plus branches of SetPayment and left false in the five-plus
	/// branches.
	/// </summary>
	public bool IsTwoPlusCommonPasport
	{
		get;
		private set;
	}


	private void Awake()
	{
		InitTypeOfGames ();

		Subscribe();

		IsTwoPlusChoose = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;


		// Must run before SetPayment, because the stamp branches destroy tableCanvas.
		InitServiceObjects ();

		SetPayment ();

		InitVectros();
	}

	private void InitTypeOfGames()
	{
		commonPasportFivePlus = GameObject.FindGameObjectWithTag ("passportCommon");	
		commonPasportTwoPlus = GameObject.FindGameObjectWithTag ("passportTwoPlus");

		stampPasportFivePlus = GameObject.FindGameObjectWithTag ("stampPasportFivePlus");
		stampPasportTwoPlus = GameObject.FindGameObjectWithTag ("stampPasportTwoPlus");
	}

	private void InitVectros()
	{
		endPostion = new Vector3 (0f, -243.6f, 0f);

		// The start position is read from the chosen panel's current anchored position, so this
		// has to run after SetPayment has assigned currentGameType.
		if (currentGameType.name == "PassportDragToTable" || currentGameType.name == "PassportDragToTableTwoPlus") {
			startPosition = currentGameType.GetComponent<RectTransform> ().anchoredPosition;
		}
	}



	private void InitServiceObjects()
	{
		tableCanvas = GameObject.FindGameObjectWithTag ("tableCanvas");
	}

	private void Subscribe()
	{
		var eventsManager = EventsManager1.Instance;

		eventsManager.StartListening ("SwitchOfGameType", ChangeStatusCurrentGameType);
		eventsManager.StartListening ("LoadPointOfDest", LoadingNextLevel);
		eventsManager.StartListening("CanvasController->LoadingMenu", LoadingMenu);
		eventsManager.StartListening("CanvasController->FinalGoBack", FinalGoBack);
	}

	private void SetPayment()
	{
		// The integer overload of Random.Range excludes its upper bound, so typeNum is 0 (common
		// passport) or 1 (stamp), each about half the time.
		var typeNum = Random.Range (0, 2);

		ServiceContainer1.IsStamp = typeNum == 1 ? true : false;

		if (IsTwoPlusChoose) 
		{
			if (typeNum == 0) 
			{

				currentGameType = commonPasportTwoPlus;

				Destroy (commonPasportFivePlus);
				Destroy (stampPasportFivePlus);
				Destroy (stampPasportTwoPlus);

				// The tappable dictionaries are only built in the two-plus branches; the five-plus
				// branches leave ServiceContainer1's container untouched.
				InitDictionaryPassport ();
			} 
			else 
			{
				currentGameType = stampPasportTwoPlus;

				Destroy (stampPasportFivePlus);
				Destroy (commonPasportTwoPlus);
				Destroy (commonPasportFivePlus);
				Destroy (tableCanvas);

				InitDictionaryStamp ();
			}

			IsTwoPlusCommonPasport = true;

		} 
		else 
		{
			if (typeNum == 0) {
				currentGameType = commonPasportFivePlus;

				Destroy (commonPasportTwoPlus);
				Destroy (stampPasportFivePlus);
				Destroy (stampPasportTwoPlus);


			} else {
				currentGameType = stampPasportFivePlus;

				Destroy (stampPasportTwoPlus);
				Destroy (commonPasportTwoPlus);
				Destroy (commonPasportFivePlus);
				Destroy (tableCanvas);

			}


		}

		// Other code reads the chosen panel from ServiceContainer1; it stays inactive until a
		// "SwitchOfGameType" event turns it on.
		ServiceContainer1.Ob_ject = currentGameType;
		currentGameType.SetActive(false);


	}

	/// <summary>
	/// The slide-in and fade-in start whenever the panel name matches, whatever value status has.
	/// </summary>
	private void ChangeStatusCurrentGameType(bool status)
	{
		currentGameType.SetActive (status);

		if(currentGameType.name == "PassportDragToTable" || currentGameType.name == "PassportDragToTableTwoPlus")
		FadeOnImages();

	}

	/// <summary>
	/// Fades the panel's first four images out; the fourth fade's completion then slides the panel
	/// back to startPosition.
	/// </summary>
	private void FinalGoBack()
	{
		if (currentGameType.name == "PassportDragToTable" || currentGameType.name == "PassportDragToTableTwoPlus") {
			FadingOfProcess ();
		}
	}
		
	/// <summary>
	/// Maps four fixed keys to tap components found by tag and hands the dictionary to
	/// ServiceContainer1. Each tag must exist in the scene with a TapableCommonPaspTwoPlus1 on it,
	/// otherwise GetComponent is called on null and throws.
	/// </summary>
	private void InitDictionaryPassport()
	{		
		var tappables = new Dictionary<string, ATap1> ();

		var tapGeorge = GameObject.FindGameObjectWithTag ("PassportGeorge").GetComponent<TapableCommonPaspTwoPlus1>();
		tappables.Add ("George", tapGeorge);			

		var tapPeppa= GameObject.FindGameObjectWithTag ("PassportPeppa").GetComponent<TapableCommonPaspTwoPlus1>();
		tappables.Add ("Peppa", tapPeppa);
			

		var tapHippoMama= GameObject.FindGameObjectWithTag ("PassportHippoMama").GetComponent<TapableCommonPaspTwoPlus1>();
		tappables.Add ("HippoMama", tapHippoMama);

			
		var tapHippoDad= GameObject.FindGameObjectWithTag ("PassportHippoPapa").GetComponent<TapableCommonPaspTwoPlus1>();
		tappables.Add ("HippoPapa", tapHippoDad);

		ServiceContainer1.SetContainer (tappables);
	}

	/// <summary>
	/// Same as InitDictionaryPassport, but for the stamp panel's tag set and TapableStampTwoPlus1
	/// components, under the same keys.
	/// </summary>
	private void InitDictionaryStamp()
	{
		var tappables = new Dictionary<string, ATap1> ();

		var tapGeorge = GameObject.FindGameObjectWithTag ("stampGeorge").GetComponent<TapableStampTwoPlus1>();
		tappables.Add ("George", tapGeorge);			

		var tapPeppa= GameObject.FindGameObjectWithTag ("stampPeppa").GetComponent<TapableStampTwoPlus1>();
		tappables.Add ("Peppa", tapPeppa);


		var tapHippoMama= GameObject.FindGameObjectWithTag ("stampHippoMama").GetComponent<TapableStampTwoPlus1>();
		tappables.Add ("HippoMama", tapHippoMama);


		var tapHippoDad= GameObject.FindGameObjectWithTag ("stampHippoPapa").GetComponent<TapableStampTwoPlus1>();
		tappables.Add ("HippoPapa", tapHippoDad);

		ServiceContainer1.SetContainer (tappables);
	}


	/// <summary>
	/// Slides the panel to endPostion over one second, and only then fades its images in.
	/// </summary>
	private void FadeOnImages()
	{
        LogicOfProcessMovingPanlel (endPostion, FadingOnProcess);




    }

    private void FadeOfImages()
	{
		LogicOfProcessMovingPanlel (startPosition);
	}

	/// <summary>
	/// Tweens the panel's anchoredPosition to coord over one second and calls onComplit when the
	/// tween ends. Either branch uses currentGameType's RectTransform.
	/// </summary>
	private void LogicOfProcessMovingPanlel(Vector3 coord, System.Action onComplit)
	{
        RectTransform rect;

		if (commonPasportFivePlus != null) {
			
			rect = currentGameType.GetComponent<RectTransform> ();

		} else {
			
			rect = currentGameType.GetComponent<RectTransform> ();

		}
        rect.DOAnchorPos(coord, 1f)
            .OnComplete(onComplit.Invoke);
	}


    /// <summary>
    /// Same move as the overload above, without a completion callback.
    /// </summary>
    private void LogicOfProcessMovingPanlel(Vector3 coord)
    {
        RectTransform rect;

        if (commonPasportFivePlus != null)
        {
			
            rect = currentGameType.GetComponent<RectTransform>();

        }
        else
        {
			
            rect = currentGameType.GetComponent<RectTransform>();

        }
        rect.DOAnchorPos(coord, 1f);

	}

	/// <summary>
	/// Gathers every Image under the panel and fades each to full alpha with a 0.5 s linear tween.
	/// The 0.5 timeScale halves playback speed, so each fade takes about one second.
	/// </summary>
	private void FadingOnProcess()
	{
		List<Image> imagesList = new List<Image> ();

		GetImages (currentGameType, imagesList);

		if (imagesList != null) {
			foreach (var item in imagesList) {

				Tween mask = item.DOFade (1f, 0.5f)
					.SetAutoKill (true)
					.SetEase (Ease.Linear);

				mask.timeScale = 0.5f;

			}
		}
	}


	/// <summary>
	/// Only the first four images in GetImages order are faded to zero. The image at index 3
	/// carries the callback that slides the panel back, so a panel with fewer than four images
	/// never slides back.
	/// </summary>
	private void FadingOfProcess()
	{
		int count = 0;

		List<Image> imagesList = new List<Image> ();

		GetImages (currentGameType, imagesList);


		if (imagesList != null) {
			foreach (var item in imagesList) {

                if (count == 3)
                {
                    Tween mask = item.DOFade(0f, 0.5f)
                        .SetAutoKill(true)
                        .SetEase(Ease.Linear)
                        .OnComplete(FadeOfImages);

                    mask.timeScale = 0.5f;

                }
                else
                {
                    Tween mask = item.DOFade(0f, 0.5f)
                        .SetAutoKill(true)
                        .SetEase(Ease.Linear);

                    mask.timeScale = 0.5f;
                }
                
				if (count == 3) {					
					break;
				}

				count++;
			}
		}
	}

	/// <summary>
	/// Depth-first walk: a child's descendants are added before the child's own Image, and the root
	/// object's own Image is not included. The order decides which four images FadingOfProcess
	/// fades.
	/// </summary>
	private void GetImages(GameObject obj, List<Image> imagesList)
	{
		foreach (Transform child in obj.transform) {
			if (child.childCount > 0) {
				GetImages (child.gameObject, imagesList);
			}
			var image = child.gameObject.GetComponent<Image> ();

			if (image) {
				imagesList.Add (image);
			} 
		}
	}




	/// <summary>
	/// Hides the menu button, mutes sounds through the audio source on SoundManager1, and loads the
	/// menu after one second. Invoke looks up the method by its exact name, so renaming
	/// LoadingProcess breaks this call.
	/// </summary>
	private void LoadingNextLevel()
	{
		goToMenu.SetActive (false);

		if (ManagerGoogle.Instance != null) {

		}
		var audioSource = SoundManager1.Instanse.gameObject.GetComponent<AudioSource>();

		var soundsAndMusicHandler = new ButtonMenu.SoudsAndMusicHandler1(audioSource);
		soundsAndMusicHandler.TurnSoundsOff();

		Invoke ("LoadingProcess", 1f);
	}

    /// <summary>
    /// Resets the passport counter and switches to the menu at once. Unlike LoadingProcess, it does
    /// not call ServiceContainer1.Nullable.
    /// </summary>
    private void LoadingMenu()
    {
		SlotToPutStamps1.counterOfPassports = 0;
		goToMenu.SetActive(false);

        if (ManagerGoogle.Instance != null) {


        }


		SceneLoader.Instance.SwitchToScene(Scenes.Menu, SceneLoader.TransitionMethod.Default);
    }

    private void LoadingProcess()
    {
		SlotToPutStamps1.counterOfPassports = 0;
		ServiceContainer1.Nullable ();
		SceneLoader.Instance.SwitchToScene(Scenes.Menu, SceneLoader.TransitionMethod.Default);
    }

    /// <summary>
    /// Removes the four listeners added in Subscribe, so the events manager no longer calls into
    /// this object once it is gone.
    /// </summary>
    private void OnDestroy()
	{
		var eventsManager = EventsManager1.Instance;

		eventsManager.StopListening ("SwitchOfGameType", ChangeStatusCurrentGameType);
		eventsManager.StopListening ("LoadPointOfDest", LoadingNextLevel);

		eventsManager.StopListening ("CanvasController->LoadingMenu", LoadingMenu);

		eventsManager.StopListening ("CanvasController->FinalGoBack", FinalGoBack);

        // DOTween.Clear kills every active tween, including tweens started by other objects, so
        // pending completion callbacks such as FadeOfImages cannot run after this point.
        DG.Tweening.DOTween.Clear(false);

	}
}
