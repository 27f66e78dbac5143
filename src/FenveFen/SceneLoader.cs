/*
 * Drives every scene change through one persistent loader: SwitchToScene hides the banners and
 * fades a full-screen CanvasGroup to opaque. With the screen covered, the old scene shows either
 * the rating dialogue or a full-screen ad, the load waits for that ad to close, the target scene
 * loads, the fade reverses and the new scene's small and native banners are placed.
 * SceneLoaderSettings holds the static per-scene tables behind those ad and rating choices.
 * in_transition blocks overlapping switches, and interstitial_closed, set by the ad manager's
 * close event, gates the load. SimulateTransition reuses the fade and ad path without loading.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FenveFen
{
	public static class SceneLoaderSettings
	{
		/// <summary>
		/// When true, WaitForTransitionComplete holds the scene load until InterstitialClosed has
		/// set interstitial_closed for the current switch. When false, the load starts as soon as
		/// the screen is covered.
		/// </summary>
		public static bool transition_after_ad = true;

		public static AdsInterop.AdPosition small_banner_default_pos = AdsInterop.AdPosition.Bottom_Centered;
		public static AdsInterop.AdPosition native_default_pos = AdsInterop.AdPosition.Bottom_Centered;
		public static AdsInterop.AdSize small_banner_default_size = AdsInterop.AdSize.Standard_banner_320x50;
		public static AdsInterop.AdSize native_default_size = new AdsInterop.AdSize(320, 80);

        /// <summary>
        /// RefreshBanner reads this only when no one-shot override position is set; scenes missing
        /// here fall back to small_banner_default_pos.
        /// </summary>
        public static Dictionary<Scenes, AdsInterop.AdPosition> small_banner_position_override = new Dictionary<Scenes, AdsInterop.AdPosition>()
        {
            { Scenes.FeedPassengers, AdsInterop.AdPosition.Bottom_Left},
            { Scenes.HarmfulClient, AdsInterop.AdPosition.Bottom_Left},
            { Scenes.PreflightInspectionPlaneGeneralView, AdsInterop.AdPosition.Bottom_Right},
            { Scenes.DutyFreeMiniGame, AdsInterop.AdPosition.Bottom_Left},
            { Scenes.Scene8, AdsInterop.AdPosition.Bottom_Left}
        };

        public static Dictionary<Scenes, AdsInterop.AdPosition> native_position_override = new Dictionary<Scenes, AdsInterop.AdPosition>()
        {
            { Scenes.FeedPassengers, AdsInterop.AdPosition.Bottom_Left},
            { Scenes.HarmfulClient, AdsInterop.AdPosition.Bottom_Left},
            { Scenes.PreflightInspectionPlaneGeneralView, AdsInterop.AdPosition.Bottom_Right},
        };

        /// <summary>
        /// Empty as initialised, so every scene gets small_banner_default_size unless
        /// OverrideBannerSettings supplies a size.
        /// </summary>
        public static Dictionary<Scenes, AdsInterop.AdSize> small_banner_size_override = new Dictionary<Scenes, AdsInterop.AdSize>()
        {
        };

        public static Dictionary<Scenes, AdsInterop.AdSize> native_size_override = new Dictionary<Scenes, AdsInterop.AdSize>()
        {
        };

		/// <summary>
		/// Scenes listed here get the small banner hidden after the transition, unless a visibility
		/// override is set for that refresh.
		/// </summary>
		public static List<Scenes> not_allowed_small_banner = new List<Scenes> {

            Scenes.OBTAVEL_Splash,
            Scenes.Push,
            Scenes.DutyFreePayCardMiniGameTwoPlus,
            Scenes.DutyFreePayMoneyMiniGameTwoPlus,
            Scenes.Scene8,
            Scenes.FlightControl
        };

        /// <summary>
        /// This is checked against the scene being left, not the target: leaving one of these
        /// scenes skips the full-screen ad and releases the load at once.
        /// </summary>
        public static List<Scenes> not_allowed_interstitial = new List<Scenes> {
            Scenes.InitScene,
            Scenes.OBTAVEL_Splash,
            Scenes.Push,
            Scenes.RateMeScene,
            Scenes.Menu,
            Scenes.DutyFreeMiniGame,

        };

        /// <summary>
        /// Native banners appear only in scenes listed here or when a visibility override asks for
        /// them; as initialised the list is empty, so only overrides show them.
        /// </summary>
        public static List<Scenes> native_allowed = new List<Scenes>
        {
        };

		/// <summary>
		/// Leaving one of these scenes tries the rating dialogue instead of a full-screen ad.
		/// </summary>
		public static List<Scenes> rate_me_after_end = new List<Scenes>
		{
			Scenes.XRay,
			Scenes.SecurityMeasures
		};

		public static List<Scenes> home_ads_after_end = new List<Scenes>
		{
			Scenes.DutyFreeCharacterBoughtItem,
			Scenes.PassengerSeatingMiniGame,
			Scenes.SecurityMeasuresFastenBeltsMiniGame,
			Scenes.HarmfulClient,
        };
	}

	public class SceneLoader : MonoBehaviour
	{
		/// <summary>
		/// Raised with the scene left and the scene entered, after the new scene is active and its
		/// fade-out has started. Handler exceptions are caught and logged, so they cannot stop the
		/// loader.
		/// </summary>
		public delegate void OnSceneLoadedDelegate(Scenes from, Scenes to);
		public static event OnSceneLoadedDelegate OnSceneLoaded;

		public enum TransitionMethod { Default, Tween, None }
		/// <summary>
		/// Raised once per load while the screen is covered, before audio is released and the ad or
		/// rating prompt is started.
		/// </summary>
		public static Action OnScreenObscured;
		/// <summary>
		/// Receives AsyncOperation progress every frame, but only when async_load is true.
		/// </summary>
		public static Action<float> OnLoadProgressChange;
        public static SceneLoader Instance;

		#region Privates
		/// <summary>
		/// Set at the start of each switch and turned into a scene name with ToString when loading,
		/// so each enum name must match a scene name in the build.
		/// </summary>
		private Scenes _target_scene;

		public bool async_load = false;
		/// <summary>
		/// Reset by every SwitchToScene and set by InterstitialClosed; through
		/// CanContinueTransition it decides when the load may start.
		/// </summary>
		bool interstitial_closed = false;
		/// <summary>
		/// True from SwitchToScene until CompleteTransition. While it is set, further SwitchToScene
		/// calls are dropped, not queued.
		/// </summary>
		bool in_transition = false;

		public bool splash_transition = true;		
		public List<Scenes> splash_scenes = new List<Scenes>();
		public Scenes first_scene = Scenes.MainMenu;

        public Scenes push_scene = Scenes.Push;

		public float splash_duration = 2;
		public float transition_duration = 1;
		public GameObject fadeScreen;
		public TransitionMethod transition_method = TransitionMethod.Tween;

		private CanvasGroup fade_group;
		/// <summary>
		/// Continuation stored by SimulateTransition. CompleteSimulatingTransinion runs it at most
		/// once, either straight after the fade or when the interstitial closes.
		/// </summary>
		TweenCallback complete_simulate_transition;

		/// <summary>
		/// One-shot overrides: Undefined, null visibility or a null size means the settings tables
		/// apply. RefreshBanner and RefreshNative clear them after every refresh.
		/// </summary>
		AdsInterop.AdPosition override_banner_pos = AdsInterop.AdPosition.Undefined;
		AdsInterop.AdPosition override_native_pos = AdsInterop.AdPosition.Undefined;
		bool? override_banner_visible;
		bool? override_native_visible;
		AdsInterop.AdSize override_banner_size;
		AdsInterop.AdSize override_native_size;

		#endregion

		#region Unity executed

		/// <summary>
		/// Only the first instance registers itself and survives scene loads; a later instance
		/// leaves Instance unchanged. A missing CanvasGroup is added so fades always have an alpha
		/// to drive, and the fade screen stays inactive until a transition turns it on.
		/// </summary>
		void Awake()
		{
            if (!Instance)
            {
                Instance = this;

                if (transition_method == TransitionMethod.Default)
                    transition_method = TransitionMethod.Tween;

                DontDestroyOnLoad(gameObject);
                fade_group = fadeScreen.GetComponent<CanvasGroup>();

                SetTargetScene(first_scene);

                if (fade_group == null)
                    fade_group = fadeScreen.AddComponent<CanvasGroup>();

                fadeScreen.gameObject.SetActive(false);

                if (transition_method == TransitionMethod.Default)
                    transition_method = TransitionMethod.Tween;

                if (fadeScreen != null && fadeScreen.GetComponent<FadeContentEnabler>() == null)
                    fadeScreen.AddComponent<FadeContentEnabler>();
            }
		}

		void OnEnable()
		{
			Subscribe();
		}

		void OnDisable()
		{
			Unsubscribe();
		}

		void Start()
		{
            // Forced on, so the splash sequence runs at every start whatever the inspector value.
            splash_transition = true;

			if (splash_transition)
				StartCoroutine(SplashSequence());

			AnalyticsManager.LogEvent(AnalyticsEvents.StartApplication, string.Empty);
		}

		void ScreenObscured()
		{
			Scenes current = GetCurrentScene();

            if (OnScreenObscured != null)
                OnScreenObscured();

			AudioController.Release(true);

			// A shown rating dialogue takes the place of the ad, and the load is released at once
			// through InterstitialClosed.
			if (ShowRateUs(current))
				InterstitialClosed();
			else
				ShowBigBanner(current);
		}

		void InterstitialShown()
		{
		}

		//Call after interstitial closed
		void InterstitialClosed()
		{
            // Also reached from the ad manager's close event, so it can finish either a real scene
            // switch or a SimulateTransition.
            interstitial_closed = true;
            CompleteSimulatingTransinion();
		}

		void CompleteTransition()
		{
			// Runs only after the fade-out, so banners are never placed over the black screen.
			Scenes current = GetCurrentScene();
			RefreshBanner(current);
			RefreshNative(current);

			in_transition = false;
		}

		void OnApplicationQuit()
		{
			PlayerPrefs.Save();
			AnalyticsManager.LogEvent(AnalyticsEvents.CloseApplication, string.Empty);
		}
		#endregion

		#region Actions

		public bool IsSceneLoaded(string scene_name)
		{
			// Scans every open scene, so additively loaded scenes count as well as the active one.
			for (int i = 0; i < SceneManager.sceneCount; i++)
			{
				Scene scene = SceneManager.GetSceneAt(i);

				if (scene.name == scene_name && scene.isLoaded == true)
					return true;
			}

			return false;
		}

		public bool IsSceneActive(string scene_name)
		{
			return SceneManager.GetActiveScene().name.Equals(scene_name);
		}

		public string GetStringCurrentScene()
		{
			return SceneManager.GetActiveScene().name;
		}

		public Scenes GetCurrentScene()
		{
			return Utils.ToEnum<Scenes>(GetStringCurrentScene());
		}

		public Scenes GetTargetScene()
		{
			return _target_scene;
		}

		public void SetTargetScene(Scenes scene)
		{
			_target_scene = scene;
		}

		#endregion

		#region Helpers

		void Subscribe()
		{
			ManagerGoogle.OnInterstitialClosed += InterstitialClosed;
			ManagerGoogle.OnInterstitialShown += InterstitialShown;
		}

		void Unsubscribe()
		{
			ManagerGoogle.OnInterstitialClosed -= InterstitialClosed;
			ManagerGoogle.OnInterstitialShown -= InterstitialShown;
		}

		bool ShowRateUs(Scenes current_scene)
		{
			if (CanShowRateUs(current_scene) && ExtraRateMeConditions())
			{
				if (RateMePlugin.RateMeModule.Instance.ShowDialogue(true, false))
					return true;
			}

			return false;
		}

		bool ExtraRateMeConditions()
		{
            return true;
        }

		bool CanShowRateUs(Scenes current_scene)
		{
			// Runs while the old scene is still active. For example, leaving XRay qualifies, and
			// so does leaving RateMeScene for any other scene.
			return (current_scene == Scenes.RateMeScene && GetTargetScene() != current_scene) || SceneLoaderSettings.rate_me_after_end.Contains(current_scene);
		}

		bool CanContinueTransition()
		{
			// True at once when ads do not hold transitions; otherwise true only after
			// InterstitialClosed for this switch.
			return !SceneLoaderSettings.transition_after_ad || interstitial_closed;
		}
		#endregion

		#region Public API

		public bool IsLoadingLevel()
		{
			return in_transition;
		}

		public void SwitchToScene(Scenes target_scene, TransitionMethod method = TransitionMethod.Default, float override_duration = -1, LoadSceneMode load_mode = LoadSceneMode.Single)
		{
			// A call made during a transition is dropped silently; callers can check
			// IsLoadingLevel first.
			if (IsLoadingLevel() == false)
			{
				SetTargetScene(target_scene);

				in_transition = true;
				interstitial_closed = false;

				//Обязательно перед switch case, так как могут уже не обработаться.
			    ManagerGoogle.Instance.HideNativeBanner(true);
			    ManagerGoogle.Instance.HideSmallBanner(true);

				// Default defers to the inspector transition_method, which Awake never leaves at
				// Default.
				if (method == TransitionMethod.Default)
					method = transition_method;

				// A negative duration means transition_duration is used. For example, -1 with the
				// default setting gives a one-second fade each way.
				float duration = override_duration < 0 ? transition_duration : override_duration;

                switch (method)
				{
					case TransitionMethod.None:
                        // With no fade, the ad step and the load still run, and CompleteTransition
                        // follows straight after the load.
                        LoadScene(load_mode, CompleteTransition);
						break;
					case TransitionMethod.Tween:
						TweenLoadScene(fade_group, duration, load_mode);
						break;
				}
			}
		}
        /// <summary>
        /// Each splash scene gets splash_duration seconds from the start of its switch. Because
        /// SwitchToScene drops calls during a transition, a splash whose ad wait or fades take
        /// longer than that holds the next switch until the transition ends. On mobile, the push
        /// scene replaces first_scene when news is available.
        /// </summary>
        private IEnumerator SplashSequence()
		{
			for (int i = 0; i < splash_scenes.Count; i++)
			{
				SwitchToScene(splash_scenes[i]);
				yield return new WaitForSeconds(splash_duration);

				while (IsLoadingLevel())
					yield return null;
			}

			if (Utils.IsMobilePlatform())
			{
                SwitchToScene(ObtavelPushService.Instance.AreNewsAvailable() ? push_scene : first_scene);
			}
			else
			{
				SwitchToScene(first_scene);
            }
		}

		void ShowBigBanner(Scenes current_scene)
		{
			// With both flags false, the load then waits for the ad manager's close event. Scenes
			// on the exclusion list release the load immediately.
			if (!SceneLoaderSettings.not_allowed_interstitial.Contains(GetCurrentScene()))
			{
				ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
			}
			else
			{
				InterstitialClosed();
			}
						
		}

		bool RefreshBanner(Scenes target_scene)
		{
			bool hide = true;

			bool needsBanner = false;

			if (Utils.IsMobilePlatform())
			{
				// An override of true shows the banner and false hides it; without one, every
				// scene not in not_allowed_small_banner gets the banner. Off mobile, nothing is
				// shown or hidden.
				needsBanner = override_banner_visible.HasValue ? override_banner_visible == hide : !SceneLoaderSettings.not_allowed_small_banner.Contains(target_scene);

				if (needsBanner)
				{
					AdsInterop.AdPosition pos;
					AdsInterop.AdSize size;

					// Position comes first from the one-shot override, then the per-scene table,
					// then the default. For example, entering FeedPassengers with no override
					// gives Bottom_Left with the 320x50 size.
					if (override_banner_pos != AdsInterop.AdPosition.Undefined)
						pos = override_banner_pos;
					else if (!SceneLoaderSettings.small_banner_position_override.TryGetValue(target_scene, out pos))
						pos = SceneLoaderSettings.small_banner_default_pos;

					if (override_banner_size != null)
						size = override_banner_size;
					else if (!SceneLoaderSettings.small_banner_size_override.TryGetValue(target_scene, out size))
						size = SceneLoaderSettings.small_banner_default_size;
			
					ManagerGoogle.Instance.RefreshSmallBanner(pos,size);
				    ManagerGoogle.Instance.ShowSmallBanner(false);
				}
				else
				{
				    ManagerGoogle.Instance.HideSmallBanner(true);
				}

			}

			// Overrides last for one refresh only, and this reset runs on every platform.
			OverrideBannerSettings();
			return needsBanner;
		}
		
		bool RefreshNative(Scenes target_scene)
		{
			bool hide = true;

			bool needsNative = false;

			if (Utils.IsMobilePlatform())
			{
				// The same rule as the small banner, except scenes must be opted in through
				// native_allowed rather than opted out.
				needsNative = override_native_visible.HasValue ? override_native_visible == hide : SceneLoaderSettings.native_allowed.Contains(target_scene);

				if (needsNative)
				{
					AdsInterop.AdPosition pos;
					AdsInterop.AdSize size;

					if (override_native_pos != AdsInterop.AdPosition.Undefined)
						pos = override_native_pos;
					else if (!SceneLoaderSettings.native_position_override.TryGetValue(target_scene, out pos))
						pos = SceneLoaderSettings.native_default_pos;

					if (override_native_size != null)
						size = override_native_size;
					else if (!SceneLoaderSettings.native_size_override.TryGetValue(target_scene, out size))
						size = SceneLoaderSettings.native_default_size;

					ManagerGoogle.Instance.RefreshNativeBanner(pos, size);
				    ManagerGoogle.Instance.ShowNativeBanner(false);
				}
				else
				{
				   ManagerGoogle.Instance.HideNativeBanner(true);
				}
			}

			OverrideNativeSettings();
			return needsNative;
		}

		/// <summary>
		/// Call before a transition ends to change the next scene's banner. Calling with no
		/// arguments clears the overrides.
		/// </summary>
		public void OverrideBannerSettings(bool? visible = null, AdsInterop.AdPosition pos = AdsInterop.AdPosition.Undefined, AdsInterop.AdSize size = null)
		{
			override_banner_visible = visible;
			override_banner_pos = pos;
			override_banner_size = size;
		}

		public void OverrideNativeSettings(bool? visible = null, AdsInterop.AdPosition pos = AdsInterop.AdPosition.Undefined, AdsInterop.AdSize size = null)
		{
			override_native_visible = visible;
			override_native_pos = pos;
			override_native_size = size;
		}

        /// <summary>
        /// Moves alpha toward target by unscaledDeltaTime / fadeTime each frame, so a timeScale of
        /// zero does not stall it. For example, fadeTime 1 at 60 fps adds about 0.017 a frame and
        /// takes about 60 frames. Clamp01 lets the last step land exactly on 0 or 1, which the
        /// equality test needs, and a fadeTime of 0 reaches the target in one frame.
        /// </summary>
        private IEnumerator Fade(CanvasGroup fader, float target, float fadeTime, TweenCallback OnComplete)
		{
			float sign = 0;

			if (fader.alpha > target)
				sign = -1;

			if (fader.alpha < target)
				sign = 1;

            while (fader.alpha != target)
			{
				float delta = Time.unscaledDeltaTime / fadeTime * sign;
				fader.alpha = Mathf.Clamp01(fader.alpha + delta);
				yield return null;
			}
            OnComplete();
        }

        /// <summary>
        /// Covers the screen as a load would but loads nothing: on_screen_obscured runs while the
        /// screen is opaque, then the fade-out and CompleteTransition follow. With
        /// show_interstitial, the continuation waits for the ad's close event, and
        /// not_allowed_interstitial is not consulted here.
        /// </summary>
        public void SimulateTransition(TweenCallback on_screen_obscured, bool show_interstitial = true, float override_duration = -1)
		{
			float duration = override_duration < 0 ? transition_duration : override_duration;

            complete_simulate_transition = () => {
                on_screen_obscured();
                SceneTransition(true, CompleteTransition, fade_group, duration);
            };

			SceneTransition(false, () =>
			{
				if (show_interstitial)
					ManagerGoogle.Instance.ShowFullscreenBanner(false, false);
				else
                    CompleteSimulatingTransinion();
            }, fade_group, duration);
        }

        void CompleteSimulatingTransinion()
		{
			if (complete_simulate_transition != null)
			{
				complete_simulate_transition();
				// Cleared after running, so a later InterstitialClosed from a real scene switch
				// does not replay it.
				complete_simulate_transition = null;
			}
		}

		void TweenLoadScene(CanvasGroup fade_image, float duration, LoadSceneMode load_mode)
		{
			SceneTransition(false, () =>
			{
				TweenCompleteTransition(fade_image, duration, load_mode);
			}, fade_image, duration);
		}

		void TweenCompleteTransition(CanvasGroup fade_image, float duration,  LoadSceneMode load_mode)
		{
            LoadScene(load_mode, () => 
            {
                SceneTransition(true, CompleteTransition, fade_image, duration);
            });

        }

		/// <summary>
		/// Opening fades to alpha 0 and only then deactivates the fade object and calls back.
		/// Closing activates the object first so the fade to 1 is visible. use_tween chooses
		/// DOTween over the Fade coroutine; every caller here uses the coroutine.
		/// </summary>
		public void SceneTransition(bool open, TweenCallback callback, CanvasGroup fade_image, float fadeTime, bool use_tween = false)
		{
			if (open)
			{

				TweenCallback Close = () =>
				{
					fade_image.gameObject.SetActive(false);

					if (callback != null)
						callback();
				};

				AnimateFadeScreen(Close, fade_image, 0, fadeTime, use_tween);
			}
			else
			{

				fade_image.gameObject.SetActive(true);
				AnimateFadeScreen(callback, fade_image, 1, fadeTime, use_tween);
			}
		}

		void ResumeAnim()
		{
			if (fade_anim != null && fade_anim.IsActive())
				fade_anim.Play();
		}

        Tween fade_anim;
		void AnimateFadeScreen(TweenCallback callback, CanvasGroup fade_image, float targetVal, float fadeTime, bool use_tween)
		{
			if (use_tween)
			{
				// SetUpdate(true) runs the tween on unscaled time, and the pause hook restarts it,
				// so the fade cannot be left half done.
				fade_anim = fade_image.DOFade(targetVal, fadeTime).OnComplete(callback).SetUpdate(true).OnPause(() => ResumeAnim());
            }
			else
			{
				StartCoroutine(Fade(fade_image, targetVal, fadeTime, callback));
			}
		}

		void LoadScene(LoadSceneMode load_mode, TweenCallback load_complete_callback = null)
		{
            // The ad or rating prompt is started before the load coroutine, which then waits on
            // its outcome.
            ScreenObscured();
            StartCoroutine(WaitForTransitionComplete(load_complete_callback, load_mode));
        }

		IEnumerator WaitForTransitionComplete(TweenCallback callback, LoadSceneMode load_mode)
		{
			while (!CanContinueTransition())
			{
				yield return null;
			}

			// Read after the ad wait but before loading, so this is the scene being left.
			Scenes current_level = GetCurrentScene();
			Scenes target_level = GetTargetScene();
			string level = target_level.ToString();

			if (async_load)
			{
				AsyncOperation a_op = SceneManager.LoadSceneAsync(level, load_mode);

				while (!a_op.isDone)
				{
					if (OnLoadProgressChange != null)
						OnLoadProgressChange(a_op.progress);

					yield return null;
				}
			}
			else
				SceneManager.LoadScene(level, load_mode);

            // Completion is judged by the active scene's name rather than by the load call, so the
            // callback runs only once the target is active.
            while (!IsSceneActive(level))
			{
				yield return null;
			}

			AnalyticsManager.LogEvent(AnalyticsEvents.LogScreen, level);

			// For a Tween switch this starts the fade-out, so OnSceneLoaded below fires while the
			// screen is still fading and IsLoadingLevel is still true. For None, it runs
			// CompleteTransition at once.
			if (callback != null)
				callback();
                     
			if (OnSceneLoaded != null)
			{
				try
				{
					OnSceneLoaded(current_level, target_level);
				}
				catch (Exception e)
				{
					Debug.LogError("Exception occured while executing OnSceneLoaded(): " + e.Message);
				}
			}
		}

		#endregion
	}
}
