/*
 * Runs the menu scene and its zoom into the hall that follows a play choice. Awake clears leftover
 * bag choices, makes sure the shared sound and voice sources exist, registers the four family
 * characters in a shared container with them hidden, subscribes five event handlers and sets up
 * the payment controller; Start then finds the rack, background and clouds. Update moves the plane
 * each frame until the plane controller is disposed. PlayButton_Click starts four coroutines at
 * the same time: a camera pan, a room zoom, a window fade-out and a room fade-in. Near the end of
 * the zoom the family appears and walks, and once the zoom ends the menu objects are destroyed and
 * the back-to-menu button fades in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Assets.Game._Airport_New.Scripts._Telvivik;
using Assets.Game._Airport_New.Scripts.Telvivik;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Assets._Scripts.Menu
{
    public class MenuController1 : MonoBehaviour
	{
		/// <summary>
		/// The first controller to wake is stored here; later instances leave it unchanged.
		/// </summary>
		public static MenuController1 Instance;

		/// <summary>
		/// Filled by GetImages with the Image components under the promo box, so they can fade
		/// along with the logo; created in Start.
		/// </summary>
		List<Image> imageList;
		#region SerializableFields
		[SerializeField]
		private Character1 Peppa;

		[SerializeField]
		private Character1 George;

		[SerializeField]
		private Character1 HippoMama;
		[SerializeField]
		private Character1 HippoPapa;

		[SerializeField]
		private GameObject goToMenu;

        public GameObject GoToMenuComponent { get { return goToMenu; }}

		#endregion

		#region PublicFields
		public AudioSource AudioSource; //background audio source
		public AudioClip InHallAudioClip;
		public AudioStepsCrutch Steps;
		public GameObject CanvasForPlays;
        public GameObject Play2_plus;
        public GameObject Play4_plus;
		public Transform Camera;
		public Transform Window;
		public Transform Background;
		public Transform EnterRoom;
		public SpriteRenderer Logo;
		#endregion

		#region PrivateFields
		private GameObject plate;
		private GameObject screen ;
		/// <summary>
		/// Becomes null once DeletePlane runs, and Update checks for that before moving the plane.
		/// </summary>
		private PlaneController1 planeController;
		private PaymentInstrumentController paymenController;
		private GameObject clouds;
		private GameObject fonMenu;
		private GameObject playCanv;
		private GameObject rack;
		/// <summary>
		/// Makes sure the family is revealed and started only once during the zoom.
		/// </summary>
		private bool isFamilyMove;
		/// <summary>
		/// Makes PlayButton_Click run only once, even if the button is pressed again while the
		/// transition is running.
		/// </summary>
		private bool isCliked;
        private bool isClikedSoundPlay;
		#endregion

		void Awake()
		{
			// Bags picked in an earlier session are cleared before the menu starts.
			if(GameOneServiceContainer.ChosenBags != null && GameOneServiceContainer.ChosenBags.Count > 0)
			{
				GameOneServiceContainer.Nullable();
			}

			if (Instance == null)
			{
				Instance = this;
			}

			if(SoundSourceCreator.SoundSource == null)
			{
				SoundSourceCreator.CreateSoundSource();
			}

            if (VoiceObjectCreator.VoiseSource == null)
            {
                VoiceObjectCreator.CreateVoiceSource();
            }

			isFamilyMove = false;

			planeController = new PlaneController1();

			// The characters have to be registered and hidden before the zoom can show them; the
			// fields must be set in the Inspector or the calls will throw.
			InitializeCharcters();

			InitializeInteriorObjects();

			// Each of these subscriptions has a matching StopListening call in OnDestroy.
			Subscribe();

			paymenController = new PaymentInstrumentController();
			paymenController.InitPaymentInstrument(EnterRoom);

			goToMenu.SetActive(false);

			GC.Collect();
		}

		/// <summary>
		/// The rack, background and clouds are only looked up here, so ChangeStateDog,
		/// PlayButton_Click and DeleteUselessObjects depend on Start having run first.
		/// </summary>
		void Start() //menu
		{

            Airport3Parameters.SetBackMusic(0.5f);

            ManagerGoogle.Instance.HideSmallBanner(true);

            imageList = new List<Image>();

            Invoke("InitObtavelPushService", 1f);

            GoogleAnalytics.Instance.LogScreen("Menu");

            InitializeHelpfulObjects();

			InitializeObjectsToDelete();
		}

		void FamilyChangeStatus(bool switcher)
		{
			HippoMama.gameObject.SetActive(switcher);
			George.gameObject.SetActive(switcher);
			Peppa.gameObject.SetActive(switcher);
			HippoPapa.gameObject.SetActive(switcher);
		}

        void InitializeCharcters()
        {
            var peopleProxy = PersContainer1.Instanse;

            peopleProxy.Add("Peppa", Peppa);
            peopleProxy.Add("George", George);
            peopleProxy.Add("HippoPapa", HippoPapa);
            peopleProxy.Add("HippoMama", HippoMama);

			FamilyChangeStatus(false);
        }

		void InitializeInteriorObjects()
		{
			plate = GameObject.Find("plate");
			screen = GameObject.Find("screen");
		}

		void InitializeObjectsToDelete()
		{
			fonMenu = GameObject.FindGameObjectWithTag("fonMenu");
			clouds = GameObject.Find("clouds");
		}

		void ChangeStateInteriorObjects(bool state)
		{
			plate.gameObject.SetActive(state);
			screen.gameObject.SetActive(state);
		}

		/// <summary>
		/// True hides the small ad banner and false shows it, before the same state is passed on to
		/// the payment controller.
		/// </summary>
		void ChangeStateTerminal(bool state)
		{
			if(state)
			{
				ManagerGoogle.Instance.HideSmallBanner(true);
			}
			else
			{
				ManagerGoogle.Instance.ShowSmallBanner(false);
			}

			paymenController.ChangeState(state);
		}

		/// <summary>
		/// Assumes the rack has at least one child; that first child is switched along with the
		/// rack.
		/// </summary>
		void ChangeStateDog(bool state)
		{
			rack.gameObject.SetActive(state);
			rack.transform.GetChild(0).gameObject.SetActive(state);
		}

		void ChangeStatePlayCanv(bool state)
		{
			playCanv.SetActive(state);
		}

		void Subscribe() //event activations
		{
			EventsManager1 eventsManager = EventsManager1.Instance;
			eventsManager.StartListening("DogChangeStatus", ChangeStateDog);
			eventsManager.StartListening("InteriorChangeStatus", ChangeStateInteriorObjects);
			eventsManager.StartListening("TerminalChangeStatus", ChangeStateTerminal);
			eventsManager.StartListening("DestroyPlane", DeletePlane);
			eventsManager.StartListening("FomMenuChangeStatus", ChangeStatePlayCanv);
		}


		void InitializeHelpfulObjects()
		{
			rack = GameObject.Find("rack");
		}

		void Update() 
		{
			if(planeController != null)
			{
				planeController.FlyExecute(); //flying of plane
			}
		}

		/// <summary>
		/// A choose value of 0 selects one game mode and any other value selects the other, while
		/// the raw number is also stored as the payment type. The settings panel fades through an
		/// event that FadeSettingsAndlanguagesController1 handles.
		/// </summary>
		public void PlayButton_Click(int choose) //button play activation
		{
		    if (!isCliked)
		    {
		        ChosenCountryAndGameModeContainer1.SetGameMode(choose == 0);
		        isCliked = !isCliked;
		        rack.AddComponent<HexColorSetter>();

		        EventsManager1.Instance.TriggerEvent("FadeSettingsAndlanguagesController->FadeElements");

                // These four coroutines run side by side. The room zoom is the one that finishes
                // the transition and then stops the others with StopAllCoroutines.
                StartCoroutine(_MoveToWindow());
                StartCoroutine(_MoveToEnterRoom());
                StartCoroutine(_WindowIncisible());
                StartCoroutine(_VisibleEntetRoom());
		        SoundManager1.Instanse.SoundPlay("Start");
		        AudioSource.Stop();

		        if (SoundManager1.Instanse.IsCanMusicPlay)
		        {
		            SoundManager1.Instanse.Play("CameraZoom");
		        }

		        paymenController.TypeOfGame = choose;
		        paymenController.SetPayment(); // coin or card
		    }
		}

	    public void PlayButtonSound()
	    {
	        // Plays the start-button sound only once, using a separate flag from the click guard.
	        if (!isClikedSoundPlay)
	        {
	            isClikedSoundPlay = !isClikedSoundPlay;

	            SoundManager1.Instanse.SoundPlay("StartButton");
	        }
	    }

	    /// <summary>
	    /// Fades both play buttons, the logo and every image under the promo box together. It stops
	    /// when the alpha drops to 0.01 or after 1.7 seconds, hides them all and then starts the
	    /// camera, zoom and window coroutines.
	    /// </summary>
	    IEnumerator _InvisiblePlayButton() //hiding a play buttons
		{
            float timer = 0;
			GameObject promoUI = GameObject.Find("PromoUIBoxAnimated_Right");
            Image srPlay = Play2_plus.GetComponent<Image>();
            Image srPlay2 = Play4_plus.GetComponent<Image>();
            GetImages(promoUI);

			Color targetColor = new Color(1f, 1f, 1f, 0f);

            while (srPlay.color.a > 0.01f && timer < 1.7f)
            {
	            timer += Time.deltaTime;
                // All the targets get the color lerped from the first button. With a rate of
                // 3×deltaTime, about 5% of the remaining alpha is removed each frame at 60 fps.
                Color a = Color.Lerp(srPlay.color, targetColor, 3f * Time.deltaTime);
                srPlay2.color = a;
                a = a;
                srPlay.color = a;
                Logo.color = a;

                for (int i = 0; i < imageList.Count; i++)
                {
                    if (imageList[i])
                    {
                        imageList[i].color = Logo.color;
                        
                    }
                }

				yield return null;
			}

            Play2_plus.gameObject.SetActive(false);
            Play4_plus.gameObject.SetActive(false);
            Logo.gameObject.SetActive(false);
            promoUI.SetActive(false);

            StartCoroutine(_MoveToWindow());
            StartCoroutine(_MoveToEnterRoom());
            StartCoroutine(_WindowIncisible());
		}

        /// <summary>
        /// Walks the tree depth first, so a child's own descendants are added before the child's
        /// own Image. The root object passed in is never checked.
        /// </summary>
        void GetImages(GameObject obj)
        {
            foreach (Transform child in obj.transform)
            {
                if (child.childCount > 0)
                {
                    GetImages(child.gameObject);
                }

                Image img = child.gameObject.GetComponent<Image>();

                if (img)
                {
                    imageList.Add(img);
                }
            }
        }

        IEnumerator _MoveToWindow() //moving camera target to window
		{
			// Keeps the camera's own z, so only x and y move toward the window.
			Vector3 targetPosition = new Vector3(Window.position.x, Window.position.y, Camera.position.z);

			// The Vector3 positions are turned into Vector2, so distance is measured in x and y
			// only. At 60 fps a factor of 2×deltaTime ≈ 0.033 closes about 3.3% of the gap each
			// frame, and the camera snaps into place when it gets within 0.001.
			while(Vector2.Distance(Window.position, Camera.position) > 0.001f)
			{
				Camera.position = Vector3.Lerp(Camera.position, targetPosition, 2f * Time.deltaTime);
				yield return null;
			}

			Camera.position = targetPosition;
		}
        IEnumerator _VisibleEntetRoom() //making entrance hall visible
		{
		    SpriteRenderer sr = EnterRoom.GetComponent<SpriteRenderer>();
            while (sr.color.a < 0.99f)
            {
                // The color of the root sprite is lerped toward opaque white and copied to the
                // whole hierarchy, so every child fades in at the same rate.
                RecursiveColorSet(EnterRoom, Color.Lerp(sr.color, Color.white, 3f * Time.deltaTime));
                yield return null;
            }

            RecursiveColorSet(EnterRoom, Color.white);
		}

		IEnumerator _MoveToEnterRoom() //2 scene
		{
			Vector3 localScale = Background.localScale;
			// The room is detached so its scale becomes world scale, then the background is
			// parented under it so that it grows along with the room.
			EnterRoom.parent = null;

			Background.parent = EnterRoom;
			// Dividing by the room's scale keeps the background's world width the same after
			// reparenting. For example, a scale of (2,2) under a room of (4,4) becomes (0.5, 1.5),
			// with the extra 1 making it taller. The two-argument constructor sets z to 0.
			Background.localScale = new Vector3(localScale.x / EnterRoom.localScale.x, localScale.y / EnterRoom.localScale.y + 1f);

			yield return null;

		    // A lerp toward one with rate 0.5×deltaTime gives a slow ease that ends when the xy
		    // distance reaches 0.1 or less.
		    while (Vector2.Distance(Vector2.one, EnterRoom.localScale) > 0.1f)
		    {
		        EnterRoom.localScale = Vector3.Lerp(EnterRoom.localScale, Vector2.one, 0.5f * Time.deltaTime);
		        // The family is shown and started once, slightly before the first phase ends, when
		        // the distance falls below 0.21.
		        if (Vector2.Distance(Vector2.one, EnterRoom.localScale) < 0.21f && !isFamilyMove)
		        {
		            isFamilyMove = !isFamilyMove;
		            FamilyChangeStatus(true);
		            MovingFamily();
		        }

		        yield return null;
		    }

		    // The second phase adds 0.001 to x at each step and copies it to y, with z fixed at 1.
		    // For example, if x is at 0.93 this takes about 70 steps. It snaps to exactly one once
		    // x reaches 1.
		    while (EnterRoom.localScale != Vector3.one)
		    {
		        float x = 0.001f + EnterRoom.localScale.x;
		        float y = 0.001f + EnterRoom.localScale.y;
		        EnterRoom.localScale = new Vector3(x, x, 1f);

		        if (EnterRoom.localScale.x >= 1)
		        {
		            if (EnterRoom.localScale.y >= 1)
		            {
		                if (EnterRoom.localScale.z >= 1)
		                {
		                    EnterRoom.localScale = Vector3.one;
		                }
		            }
		        }

		        // A delay this small still waits at least one frame, so each step takes about one
		        // frame.
		        yield return new WaitForSeconds(0.0001f);
		    }

            Window.gameObject. SetActive(false);
			// The background track switches to the hall clip only if the audio source is enabled.
			if(AudioSource.enabled)
			{
				AudioSource.clip = InHallAudioClip;
				AudioSource.Play();
			}

			DeleteUselessObjects();
            // Stops any fades or pans on this behaviour that are still running, such as the slow
            // window fade, before the back-to-menu button appears.
            StopAllCoroutines();
			goToMenu.SetActive(true);
			goToMenu.GetComponent<Image>().DOFade(1f, 0.5f);
			ManagerGoogle.Instance.ShowSmallBanner(false);
		}

		/// <summary>
		/// localPosition is set last, so the character ends up at posit relative to its parent.
		/// </summary>
		void SetPositionOfCharacter(Character1 character, Vector3 posit)
		{
			character.gameObject.transform.position = posit;
			character.gameObject.transform.localPosition = posit;
		}

		IEnumerator _WindowIncisible() //making a window incivisble
		{
			SpriteRenderer sr = Window.GetComponent<SpriteRenderer>();
			Color targetColor = new Color(1f, 1f, 1f, 0f);

			while(sr.color.a > 0.01f)
			{
				// At 0.2×deltaTime the alpha falls roughly as e^(−0.2t), so going from 1 to 0.01
				// would take about 23 seconds. The zoom usually ends first, stopping this and
				// hiding the window.
				sr.color = Color.LerpUnclamped(sr.color, targetColor, 0.2f*Time.deltaTime);
				yield return null;
			}

			sr.color = targetColor;
		}

        void MovingFamily()
		{
			// The rack gets a trigger collider tagged "rack", and the character found by tag gets
			// a collision handler so it can react when it reaches the rack.
			rack.AddComponent<BoxCollider2D>().isTrigger = true;
			rack.GetComponent<BoxCollider2D>().tag = "rack";
			GameObject p = GameObject.FindGameObjectWithTag("Peppa");
			p.AddComponent<OnColisionHandler>();
			Steps.Play("hp-7",2f,9f);
			StartCoroutine(StartMovingFamily());
		}

		IEnumerator StartMovingFamily()
		{
			float time = 0f;
			// Waits about 1.1 seconds of game time, counted with deltaTime, before switching the
			// character to its joy run and starting the plane.
			while(time < 1.1f)
			{
				time += Time.deltaTime;
				yield return null;
			}
            time = 0;

			Peppa.ChangeStateBehaviour("JoyRunState");
			StopMoving();
		}

		void StopMoving()
		{
		    StopCoroutine(StartMovingFamily());
			// Sets the plane's time to 10 and turns on flying, which Update then moves each frame.
			planeController.SetTime(10f);
			planeController.IsFly = true;

			planeController.ActivateFilters();
		}

        /// <summary>
        /// Objects without a SpriteRenderer are skipped, but their children are still visited, so
        /// the color reaches the whole subtree.
        /// </summary>
        public static void RecursiveColorSet(Transform objTransform, Color color)
        {
            var spriteRenderer = objTransform.GetComponent<SpriteRenderer>();

            if (spriteRenderer != null)
            {
                spriteRenderer.color = color;
            }

            for (int i = 0; i < objTransform.childCount; i++)
            {
                RecursiveColorSet(objTransform.GetChild(i), color);
            }
        }

		void DeletePlane()
		{
			if(planeController != null)
			{
			    // The field is set to null before Dispose, so Update stops calling FlyExecute from
			    // that point on.
			    var tempPlane = planeController;
			    planeController = null;
			    tempPlane.Dispose();
			}
		}

		/// <summary>
		/// Each field is cleared before its object is destroyed, so the later references see null.
		/// The color-setter components are removed from the rack and from all four characters.
		/// </summary>
		void DeleteUselessObjects()
		{
			var tempClouds = clouds;
			clouds = null;
			Destroy(tempClouds.gameObject);
			var tempFon = fonMenu;
			fonMenu = null;
			Destroy(tempFon.gameObject);
			var tempPlay = CanvasForPlays;
			CanvasForPlays = null;
			Destroy(tempPlay);
            Destroy(rack.GetComponent<HexColorSetter>());
            Destroy(Peppa.GetComponent<HexColorSetter>());
            Destroy(George.GetComponent<HexColorSetter>());
            Destroy(HippoMama.GetComponent<HexColorSetter>());
            Destroy(HippoPapa.GetComponent<HexColorSetter>());
		}

		/// <summary>
		/// Removes exactly the five handlers that Subscribe added, using the same event names.
		/// </summary>
		void OnDestroy()
		{
			EventsManager1 eventsManager = EventsManager1.Instance;
			eventsManager.StopListening("DogChangeStatus", ChangeStateDog);
			eventsManager.StopListening("InteriorChangeStatus", ChangeStateInteriorObjects);
			eventsManager.StopListening("TerminalChangeStatus", ChangeStateTerminal);
			eventsManager.StopListening("DestroyPlane", DeletePlane);
			eventsManager.StopListening("FomMenuChangeStatus", ChangeStatePlayCanv);
		}
	}
}
