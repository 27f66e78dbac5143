/*
 * Runs one round of the landing game: it loads the level's map prefab, counts the time down,
 * credits each landing and shows the result screen with one to three stars. The chosen level is
 * kept in the PlayerPrefs key "levelIndex", which RestartGame and Exit advance. The static IsOver
 * flag is set when time runs out or the landing target is met, and it stops both the timer here
 * and input in InputManager. IsPaused and Time.timeScale drive pausing.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Game._Airport_New.Scripts._Telvivik;
using DG.Tweening;
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FlightControl
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;
        public InputManager InputManager;
        public static bool IsPaused;
        public static bool IsOver;

        public List<GameObject> Maps;
        public MyMap MapScript;
        public Transform Peppa;
        public Text LevelTime;

        public RectTransform PauseMenu;
        public RectTransform PauseButton;
        public RectTransform GameOver;
        public RectTransform Win;
        public List<Image> Stars;

        public Slider ProgressBar;
        public Image TimeBar;
        public Image ScoreStar;
        public GameObject PlaneStar;


        private float _fTime;
        private int _currentScore;
        private bool _taskComplete;
        private int _starsCount;

        private void Awake()
        {
            Instance = this;
            // A missing key reads as 0, so the first play loads Maps[0]; an index equal to
            // Maps.Count after the last level wraps back to the first.
            int num = PlayerPrefs.GetInt("levelIndex");
            if (num == this.Maps.Count)
            {
                PlayerPrefs.SetInt("levelIndex", 0);
                num = 0;
            }
            // MapScript supplies TimeLevel and TargetLandPlane, which the timer, progress bar and
            // star rating all read, so it must be set here before Start runs.
            GameObject gameObject = UnityEngine.Object.Instantiate(this.Maps[num], Vector3.zero, Quaternion.identity) as GameObject;
            this.MapScript = gameObject.GetComponent<MyMap>();
        }

        private void Start()
        {
            AudioController.PlayMusic(Airport3Parameters.FLIGHT_MUSIC);
            // Static flags outlive scene reloads, so they are cleared here for every round.
            IsOver = false;
            IsPaused = false;
            _taskComplete = false;
            _fTime = MapScript.TimeLevel;
            LevelTime.text = _fTime.ToString();
            _currentScore = 0;
            _starsCount = 0;
        }

        private void Update()
        {
            if (!IsOver)
                LevelTimer();
        }

        private void LevelTimer()
        {
            if (_fTime > 0)
            {
                // Uses scaled delta time, so the countdown stops while Time.timeScale is 0 during
                // pause.
                _fTime -= Time.deltaTime;
                // Fraction of time left: with TimeLevel 60 and 15 seconds remaining, the bar is
                // 0.25 full.
                TimeBar.fillAmount = _fTime / MapScript.TimeLevel;
                LevelTime.text = Mathf.RoundToInt(_fTime).ToString();
            }
            else
            {
                // Setting IsOver makes Update skip this method from then on, so the result screen
                // opens only once.
                IsOver = true;
                PauseButton.gameObject.SetActive(false);
                ShowGameOver();
            }
        }

        public void AddScore(GameObject star)
        {
            AudioController.PlaySound("zvezda", AudioController.StreamGroup.FX, 1f, false, 1f);
            // The star flies to the score icon in 0.5 s and the icon grows to 1.2 over 0.5 s. The
            // landing is counted while the icon shrinks back, and the flying star is destroyed
            // only when the shrink ends.
            star.transform.DOMove(new Vector3(ScoreStar.rectTransform.position.x, ScoreStar.rectTransform.position.y, -2), 0.5f).OnComplete(delegate
            {
                ScoreStar.enabled = true;
                ScoreStar.rectTransform.DOScale(new Vector3(1.2f,1.2f, 1), 0.5f).OnComplete(delegate
                {
                    ScoreStar.rectTransform.DOScale(Vector3.one, 0.5f).OnComplete(() =>
                    {
                        ScoreStar.enabled = false;
                        Object.Destroy(star);
                    });

                    if (IsOver)
                        return;
                    _currentScore++;
                    // Each landing adds an equal share: with TargetLandPlane 5 the bar gains 0.2,
                    // so it is full exactly at the target.
                    ProgressBar.value += 1f / MapScript.TargetLandPlane;
                    // The round ends on the landing that brings the score to the target.
                    if (_currentScore == MapScript.TargetLandPlane)
                    {
                        IsOver = true;
                        PauseButton.gameObject.SetActive(false);
                        ShowGameOver();
                    }
                });
            });
        }

        private IEnumerator SetPeppaAnimation()
        {
            Assets.Game._Airport_New.Scripts.Telvivik.Utils.SetSortingLayer(Peppa,"PepaFlight");
            Peppa.gameObject.SetActive(true);
            Animator animator = Peppa.GetComponent<Animator>();
            animator.SetTrigger("joy2");
            AudioController.PlaySound("ep-hp-23", AudioController.StreamGroup.FX, 1f, false, 1f);
            yield return new WaitForSeconds(1.2f);
            animator.SetTrigger("idle");
            yield break;
        }

        public void Pause()
        {
            IsPaused = !IsPaused;
            if (IsPaused)
            {
                PauseButton.gameObject.SetActive(false);
                PauseMenu.gameObject.SetActive(true);
                // Freezing time stops the countdown, scaled waits and any movement driven by
                // scaled delta time.
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
                PauseButton.gameObject.SetActive(true);
                PauseMenu.gameObject.SetActive(false);
            }
        }

        public void RestartGame(bool reload)
        {
            // Time scale is global and survives scene loads, so it is reset before leaving from
            // the pause or result screen.
            Time.timeScale = 1;
            if (!reload)
            {
                int num = PlayerPrefs.GetInt("levelIndex");
                num++;
                PlayerPrefs.SetInt("levelIndex", num);
            }
            SceneLoader.Instance.SwitchToScene(Scenes.FlightControl, SceneLoader.TransitionMethod.Default, -1f, LoadSceneMode.Single);
        }

        public void Exit()
        {
            Time.timeScale = 1;
            // The level counts as cleared only when the landing target was met; otherwise the same
            // map loads next time.
            if (this._currentScore == this.MapScript.TargetLandPlane)
            {
                int num = PlayerPrefs.GetInt("levelIndex");
                num++;
                PlayerPrefs.SetInt("levelIndex", num);
            }
            SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default, -1f, LoadSceneMode.Single);
        }

        private void ShowGameOver()
        {
            ManagerGoogle.Instance.HideSmallBanner(true);
            LevelTime.text = Mathf.RoundToInt(_fTime).ToString();
            GameOver.gameObject.SetActive(true);
            GetComponent<PlaneManager>().TurnOffPlaneSounds();

            // The Win panel is shown for both outcomes; only the number of stars differs.
            Win.gameObject.SetActive(true);
            AudioController.PlaySound("Ramka i karta", AudioController.StreamGroup.FX, 1f, false, 1f);
            StartCoroutine(SetPeppaAnimation());
            SetStars();
        }

        private void SetStars()
        {
            // Integer percent of the target: 2 of 5 gives 40 and two stars, and 0 gives one star,
            // so every finished round earns at least one.
            int completionPercent = _currentScore * 100 / MapScript.TargetLandPlane;
            if (completionPercent >= 0 && completionPercent < 30)
            {
                _starsCount = 1;
            }
            else if (completionPercent >= 30 && completionPercent < 60)
            {
                _starsCount = 2;
            }
            else if (completionPercent >= 60)
            {
                _starsCount = 3;
            }
            StartCoroutine(StartStarsEffect());
        }

        private IEnumerator StartStarsEffect()
        {
            // Stars appear after a half-second delay and then one every 0.3 s; Stars needs at
            // least three entries.
            yield return new WaitForSeconds(0.5f);

            for (int i = 0; i < _starsCount; i++)
            {
                Stars[i].enabled = true;

                AudioController.PlaySound("Syvenir", AudioController.StreamGroup.FX, 1f, false, 1f);
                Stars[i].rectTransform.DOScale(Vector3.one, 1.0f);

                yield return new WaitForSeconds(0.3f);
            }

            yield break;
        }
    }
}
