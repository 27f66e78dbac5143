/*
 * Runs the X-ray scan of each bag on the track and routes the scene on its result.
 * CorutineOfXRayStart reads whether the current bag is forbidden and starts one of two coroutines;
 * both wait out a pause flag, flicker the shadow for a second and bump the shared bag counter. The
 * allowed path then has the dog speak and, through delayed Invoke calls, moves the track on or
 * starts the final dialog after the fourth bag; the forbidden path blinks the screen, starts the
 * forbidden dialog, panel animation and mini game, and later restores the start colors. InitAwake
 * must run first, since it caches the colors, counter and lamps.
 */
using System.Collections;
using UnityEngine;

namespace XRay
{
    /// <summary>
    /// Main controller that controls logic of xRay screen.
    /// </summary>
    public class XRayMachineController : ServiceLocator.AServices1
    {
        [SerializeField]
        private SpriteRenderer screenSpriteRenderer;
        [SerializeField]
        private BagInsideXRayScreenContainer bagInsideXRayScreenContainer;
        [SerializeField]
        private SpriteRenderer XRayScreen;

        private AirportEventsHandler.EventsHandler eventsHandler;
        private Color startColorOfShadow;
        private Color startColorOfScreenSpriteRenderer;
        private CounterOfBagsOnScaner counter;

        /// <summary>
        /// Maps a random value in [0,1] to the shadow's alpha on each flicker frame.
        /// </summary>
        public AnimationCurve Curve;
        public SpriteRenderer Shadow1;
        public GameObject Lamp1;
        public SpriteRenderer XRayScreen1;
        public Sprite WrongFrame;
        public Sprite CorrectFrame;

        /// <summary>
        /// Child objects of Lamp1 set in InitAwake; the properties return null before that.
        /// </summary>
        private GameObject _greenLamp;
        private GameObject _redLamp;

        #region Properties

        public GameObject Greenlamp
        {
            get
            {
                return _greenLamp;
            }
        }

        public GameObject Redlamp
        {
            get
            {
                return _redLamp;
            }
        }

        /// <summary>
        /// Exposes the counter created in InitAwake, which both scan paths advance.
        /// </summary>
        public CounterOfBagsOnScaner Counter
        {
            get
            {
                return counter;
            }
        }

        #endregion

        /// <summary>
        /// Starts corutine of xRayPicture
        /// </summary>
        public void CorutineOfXRayStart()
        {
            // The flag is read before the BagOnTrack component is destroyed; only that component
            // is removed, not the bag object.
            var bag = ServiceLocator.Services.Instanсe.Get<BagsController1>().BagItem.GetComponent<BagOnTrack>();
            bool isForbidden = bag.GetBagOnTrackRealization().IsForbidden;
            Destroy(bag);
            if (isForbidden)
            {
                StartCoroutine(XRayWhenIncorrect());             
            }
            else
            {

                StartCoroutine(XRayWhenCorrect());
                
            }          
        }

        /// <summary>
        /// Logic of start of corutine when allowed object.
        /// </summary>
        /// <returns>Returns IEnumrator</returns>
        private IEnumerator XRayWhenCorrect()
        {
            // Polled once per frame; the scan does not begin while XRayPause.Pause is true.
            while(GetComponent<XRayPause>().Pause)
            {
                yield return null;
            }
            XRayScreen1.sprite = CorrectFrame;
            SoundManager.Instanse.SoundPlay("ScanerOn");
            _greenLamp.GetComponent<Animator>().SetTrigger("lampOn");
            float time1 = Time.time + 1f;
            while (time1 > Time.time)
            {
                // A new random alpha each frame for about one second gives the flicker.
                Shadow1.color = new Color(1, 1, 1, Curve.Evaluate(UnityEngine.Random.value));
                yield return null;
            }
            Shadow1.color = new Color(1, 1, 1, 0);
            // Counted before the talking logic runs so IsMaxBagWasOnTrack sees this bag: the
            // fourth bag takes the count from 3 to 4.
            counter.IncrementBagCounter();
            // Invoke finds the method by its name string, so renaming the method breaks this call
            // without a compile error.
            Invoke("LogicOfTalkingDogIfEverythingGoodAndMovingTrackToEnd",1f);
            yield return new WaitForSeconds(0.2f);
        }

        /// <summary>
        /// Logic of start of corutine when banned object.
        /// </summary>
        /// <returns>Returns IEnumerator</returns>
        private IEnumerator XRayWhenIncorrect()
        {
            while (GetComponent<XRayPause>().Pause)
            {
                yield return null;
            }
            // Swaps the green lamp for the red one before the scan sound.
            _greenLamp.SetActive(false);
            SoundManager.Instanse.SoundPlay("ScanerOn");
            _redLamp.SetActive(true);
            _redLamp.GetComponent<Animator>().SetTrigger("lampOn");
            float time1 = Time.time + 1f;
            while (time1 > Time.time)
            {
                Shadow1.color = new Color(1, 1, 1, Curve.Evaluate(UnityEngine.Random.value));
                yield return null;
            }
            SoundManager.Instanse.SoundPlay("Alarm");
            XRayScreen1.sprite = WrongFrame;            
            Shadow1.color = new Color(1, 1, 1, 0);
            // The two-second window is measured before the 0.3 s wait, so blinking lasts about 1.7
            // s, toggling red and white every 0.2 s.
            float time2 = Time.time + 2f;
            yield return new WaitForSeconds(0.3f);
            while (time2 > Time.time)
            {
                if(XRayScreen1.color == Color.red)
                {
                    XRayScreen1.color = Color.white;
                }
                else
                {
                    XRayScreen1.color = Color.red;
                }
                yield return new WaitForSeconds(0.2f);
            }
            ServiceLocator.Services.Instanсe.Get<DialogController1>().StartDialog("xRayForbidden");
            // The dialog's duration times both the panel animation and the delayed color resets,
            // e.g. a 3 s dialog resets the shadow at 4.5 s and the screen renderer at 4.6 s.
            float ofset = ServiceLocator.Services.Instanсe.Get<DialogController1>().GetTimeOfDialogDuration();
            ServiceLocator.Services.Instanсe.Get<XRayCanvasController1>().MakePanelAnimation(ofset);
            ServiceLocator.Services.Instanсe.Get<MiniGameController1>().SetGame();
            Invoke("SetColorOfShadowToStart", ofset + 1.5f);
            Invoke("SetColorOfScreenSpriteRendererToStart", ofset + 1.6f);
            counter.IncrementBagCounter();
            yield return new WaitForSeconds(0.2f);

        }

        /// <summary>
        /// Sets color of shadow to start one.
        /// </summary>
        private void SetColorOfShadowToStart()
        {
            Shadow1.color = startColorOfShadow;
        }

        /// <summary>
        /// Sets color of screenSpriteRenderer to start one
        /// </summary>
        private void SetColorOfScreenSpriteRendererToStart()
        {
            screenSpriteRenderer.color = startColorOfScreenSpriteRenderer;
        }

        /// <summary>
        /// Calls after XRay finished without forbidden items in current bag.
        /// Moves the track on and spawns next bag, or finishes the scene
        /// if it was the last bag.
        /// </summary>
        private void LogicOfTalkingDogIfEverythingGoodAndMovingTrackToEnd()
        {
            eventsHandler.ExecuteEvent("DogChangeState", "IdleTalkState");
           var dialogController = ServiceLocator.Services.Instanсe.Get<DialogController1>();
            dialogController.StartDialog("EverethingIsFine");
            float time = dialogController.GetTimeOfDialogDuration();
            // Equality check: only when exactly four bags have been counted does the scene finish
            // instead of spawning another bag.
            if (!counter.IsMaxBagWasOnTrack())
            {
                Invoke("MoveBagToOutOfScreen", time);
                return;
            }
            Invoke("MoveBagToOutOfScreenWithoutSpawnIt", time + 0.2f);
            
        }

        /// <summary>
        /// Moves track out of screen and spawns next bag.
        /// </summary>
        private void MoveBagToOutOfScreen()
        {
            ServiceLocator.Services.Instanсe.Get<TrackController1>().MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.GoToOutOfGameCameraAndSpawnBag);
            // Restores the shadow color the scan left at zero alpha.
            Shadow1.color = startColorOfShadow;
        }

        /// <summary>
        /// Moves track out of screen without spawning a bag and starts final dialog.
        /// </summary>
        private void MoveBagToOutOfScreenWithoutSpawnIt()
        {
            ServiceLocator.Services.Instanсe.Get<TrackController1>().MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.FinalGoToOutOfGameCameraCommon);
            Shadow1.color = startColorOfShadow;
            ServiceLocator.Services.Instanсe.Get<DialogController1>().StartDialog("FinalDialog");
        }

        #region Unity

        protected override void AssertVariables()
        {

        }

        /// <summary>
        /// Logic of Get all required component from Unity3D editor into code. Awake method
        /// is called before Start method.
        /// </summary>
        protected override void InitAwake()
        {
            eventsHandler = new AirportEventsHandler.EventsHandler();
            // Read before any scan changes them, so the later resets return to the colors set in
            // the editor.
            startColorOfShadow = Shadow1.color;
            startColorOfScreenSpriteRenderer = screenSpriteRenderer.color;
            counter = new CounterOfBagsOnScaner();
            // GetComponentInChildren returns Lamp1's own Transform first, so these look up
            // children named correct and incorrect; a missing name yields null and .gameObject
            // throws.
            _greenLamp = Lamp1.GetComponentInChildren<Transform>(true).FindChild("correct").gameObject;
            _redLamp = Lamp1.GetComponentInChildren<Transform>(true).FindChild("incorrect").gameObject;
        }

        protected override void InitStart()
        {

        }

        #endregion

        protected override void RegisterService()
        {
            // Registered by type so other controllers reach it through
            // Get<XRayMachineController>().
            ServiceLocator.Services.Instanсe.Add<XRayMachineController>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services.Instanсe.Remove<XRayMachineController>();
        }
    }
}
