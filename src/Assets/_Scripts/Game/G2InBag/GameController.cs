/*
 * Runs a round of the scanner game. Start takes the previously chosen bags, pads them to the
 * required number of games with random bags, shuffles them, and trims them to that count. A
 * conveyor stop removes the finished bag and starts the next one; an empty list leads to the win
 * voice and back to the menu. Each frame, input is handled by dragging in five-plus mode or by
 * tapping in two-plus mode. Tap permission and the idle timer are flipped by named events, which
 * Awake subscribes and OnDestroy removes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Assets;
using Assets._Scripts.All;
using DG.Tweening;
using FenveFen;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
    class GameController : MonoBehaviour
    {
        /// <summary>
        /// _Win records the played game only when the session count still equals this value before
        /// it is incremented.
        /// </summary>
        private const int oneGameToEndPlayed = 0;
        /// <summary>
        /// Seconds of idle time, counted only while isCanPeppaTalkUseArrows is true, before the
        /// arrow hint repeats.
        /// </summary>
        private const float timeToChildrenCanDoNothing = 15f;

        public Interface Interface;

        private List<GamesWithBags.BagOnTrack> QuestBags;

        private Item1 _item;

        #region 2Plus

        [SerializeField] private TwoPlusArrowController1 arrowController;
        [SerializeField] private TwoPlusScaleCurrentItemController1 scaleController;
        [SerializeField] private GameObject leftArrow;
        [SerializeField] private GameObject rightArrow;


        #endregion

        private PlayerSettings playerSettings;

        private float timer;

        private bool isTwoPlusChosen;
        private bool isCanTap;
        private bool isCanPeppaTalkUseArrows = false;

        private void Awake()
        {
            playerSettings = PlayerSettings.Instance;

            // Outside two-plus mode the arrow and scale controller components are destroyed; this
            // destroys only those components, not their GameObjects.
            isTwoPlusChosen = ChosenCountryAndGameModeContainer1.IsTwoPlusChosen;
            if (!isTwoPlusChosen)
            {
                LogicOfDeletTwoPlusObjects();
            }

            Subscribe();
        }

        private void LogicOfDeletTwoPlusObjects()
        {
            Destroy(arrowController);
            Destroy(scaleController);
        }

        void Start()
        {
            // A null bag list becomes an empty list, which CheckingOfListCount then pads with
            // random bags.
            QuestBags = GameOneServiceContainer.ChosenBags ?? new List<GamesWithBags.BagOnTrack>();
            CheckingOfListCount();
            GameOneServiceContainer.Nullable();
            // The list is shuffled before QuestInit trims it, so the kept bags are a random subset
            // of the padded list.
            ShuffleList(QuestBags);

            // Handlers run in the order they are added, so the chooser moves before ArrowVisible
            // reads CanLeft and CanRight.
            Interface.ButtonLeft.OnClick += Interface.Choser.MoveLeft;
            Interface.ButtonLeft.OnClick += ArrowVisible;
            Interface.ButtonLeft.OnClick += PlayScanerList;


            Interface.ButtonRight.OnClick += Interface.Choser.MoveRight;
            Interface.ButtonRight.OnClick += ArrowVisible;
            Interface.ButtonRight.OnClick += ButtonRightOnClick;

            Interface.ButtonMenu.OnClick += ButtonMenuOnClick;
            QuestInit();

            // Each conveyor stop advances to the next quest bag.
            Interface.Convayor.OnStopConveyor += NewQuest;

            Interface.Porter.OnBagDrop += OnDropBaG;

            SoundManager.Instanse.Play("KeepGoing");
            // _Start waits a frame so Convayor.Start has built its bag before InitBag uses it.
            StartCoroutine(_Start());
        }

        void Update()
        {
            ItemMove();

            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }

            if (isCanPeppaTalkUseArrows)
            {
                // The timer only counts while hints are enabled by event; AddItem's success path
                // turns hints off, and taps and drags reset the timer.
                timer += Time.deltaTime;

                if (timer >= timeToChildrenCanDoNothing && !isTwoPlusChosen)
                {
                    EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");

                    SoundManager.Instanse.Play("UseTheAsrrows");

                    // The hint pulses both arrows to scale 1.4 over 0.3 s and back to 1 over
                    // another 0.3 s. It repeats every 15 s of idleness and only in five-plus mode.
                    rightArrow.transform.DOScale(1.4f, 0.3f)
                        .OnComplete(RightArrowScaleBack);

                    leftArrow.transform.DOScale(1.4f, 0.3f)
                        .OnComplete(LeftArrowScaleBack);

                    timer = 0;
                }
            }
        }

        private void LeftArrowScaleBack()
        {
            leftArrow.transform.DOScale(1, 0.3f);
        }

        private void RightArrowScaleBack()
        {
            rightArrow.transform.DOScale(1, 0.3f);
        }

        private void Subscribe()
        {
            EventsManager1 eventsManager = EventsManager1.Instance;

            eventsManager.StartListening("GameController->ChangeIsCanTapToTrue", ChangeIsCanTapToTrue);
            eventsManager.StartListening("GameController->ChangeIsCanTapToFalse", ChangeIsCanTapToFalse);
            eventsManager.StartListening("GameController->SetTimerToZerro", SetTimerToZerro);
            eventsManager.StartListening("GameController->SetisCanPeppaTalkUseArrowsToTrue", SetisCanPeppaTalkUseArrowsToTrue);
            eventsManager.StartListening("GameController->SetisCanPeppaTalkUseArrowsToFalse", SetisCanPeppaTalkUseArrowsToFalse);
        }

        private void PlayScanerList()
        {
            SoundManager.Instanse.SoundPlay("ScanerList");
        }

        private void ButtonRightOnClick()
        {
            SoundManager.Instanse.SoundPlay("ScanerList");
        }

        private void ButtonMenuOnClick()
        {
            SoundManager.Instanse.SoundPlay("OtherButton");
            // Clearing the voice clip avoids a stale clip name being read after the scene switch.
            SoundManager.Instanse.VoicePlayer.clip = null;
            SceneLoader.Instance.SwitchToScene(Scenes.Menu);
        }

        private void OnDropBaG()
        {
            Debug.Log("Drop");

            // The porter's bag drop is what sends the bag onto the conveyor; OnDropBaG is hooked
            // to OnBagDrop in Start.
            Interface.Convayor.BagOnConveyor();

            SoundManager.Instanse.SoundPlay("Bag");
        }

        private IEnumerator _Start()
        {
            yield return null;
            Interface.Convayor.InitBag(QuestBags.First());
            Interface.Porter.DropBag();

            EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
            // Play's return value is used as a delay. The drag instruction is scheduled 0.1 s
            // after the intro voice and is skipped if another voice is still playing.
            Invoke("PlayVoice", SoundManager.Instanse.Play("LetSeeWhatInside") + 0.1f);
        }

        private void PlayVoice()
        {
            if (!SoundManager.Instanse.IsPlaying())
            {
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                SoundManager.Instanse.Play("DragItemOnScanner");
            }

        }

        private void QuestInit()
        {
            var numbersOfPlayedGames = playerSettings.GetCountOfPlayedGameInGame2();

            // The first N bags get random indexes, and RemoveRange keeps exactly N of them. For
            // example, with 5 bags and N = 3, bags 3 and 4 are removed.
            for (int i = 0; i < numbersOfPlayedGames; i++)
            {
                QuestBags[i].SetRandomIndexes();
            }
            QuestBags.RemoveRange(numbersOfPlayedGames, QuestBags.Count - numbersOfPlayedGames);
        }

        private void ShuffleList(List<GamesWithBags.BagOnTrack> list)
        {
            for (int counter = 0; counter < list.Count; counter++)
            {
                var temp = list[counter];
                // Each slot swaps with a random slot at or after it; the int Random.Range excludes
                // its maximum. With 3 bags, slot 0 picks from 0 to 2, slot 1 from 1 to 2, and slot
                // 2 only itself.
                var randomIndex = UnityEngine.Random.Range(counter, list.Count);
                list[counter] = list[randomIndex];
                list[randomIndex] = temp;
            }
        }

        private void CheckingOfListCount()
        {
            int start = 0;
            int iterationCount = 10;

            int min = 0;
            int max = 4;

            int numbersOfPlayedGames = playerSettings.GetCountOfPlayedGameInGame2();


            for (int i = start; i < iterationCount; i++)
            {
                // Each pass adds at most one bag, for at most ten passes. For example, 3 games
                // with 1 chosen bag adds 2 bags and then breaks.
                if (numbersOfPlayedGames > QuestBags.Count)
                {
                    var bagItem = new GamesWithBags.BagOnTrack();
                    // Colour draws 0 to 3 and size draws 0 to 4, since the int Random.Range
                    // excludes its maximum.
                    bagItem.collor = (AirportEnums.ColorEnums)UnityEngine.Random.Range(min, max);
                    bagItem.typeOfBag = (AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum)UnityEngine.Random.Range(min, max + 1);

                    QuestBags.Add(bagItem);
                }

                if (numbersOfPlayedGames == QuestBags.Count)
                {
                    break;
                }

                if (numbersOfPlayedGames <= QuestBags.Count)
                {
                    break;
                }
            }
        }

        private void ArrowVisible()
        {
            // Each arrow button is hidden once the chooser cannot move further that way.
            Interface.ButtonLeft.gameObject.SetActive(Interface.Choser.CanLeft);
            Interface.ButtonRight.gameObject.SetActive(Interface.Choser.CanRight);
        }

        private void NewQuest()
        {

            try
            {
                // When the last bag is removed, First throws on the empty list and the catch
                // starts the win sequence. Any other exception in this block also leads to the win
                // sequence.
                QuestBags.Remove(QuestBags.First());
                Interface.Convayor.InitBag(QuestBags.First());
                Interface.Porter.DropBag();
            }
            catch
            {
                StartCoroutine(_Win());
            }

        }

        private IEnumerator _Win()
        {
            SoundManager.Instanse.SoundPlay("WinScaner");

            // Range(0, 3) yields 0, 1 or 2, which picks one of three closing voices; the coroutine
            // waits for that clip's length.
            int detector = UnityEngine.Random.Range(0, 3);

            float length;
            if (detector == 0)
            {
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                length = SoundManager.Instanse.Play("AllThingsCollected");
            }
            else if (detector == 1)
            {
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                length = SoundManager.Instanse.Play("AllThingsCollected2");
            }
            else
            {
                EventsManager1.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
                length = SoundManager.Instanse.Play("WaitingWonderfulHoliday");
            }
            yield return new WaitForSeconds(length);

            var countOfGame = HowManyGamesTwoWePlayed1.CountOfGames;

            // The count is read before PlayedGameIncrement, so the record is made only when the
            // count was still 0.
            if (countOfGame == oneGameToEndPlayed)
            {
                playerSettings.PlayedGameInGame2();
            }



            // Stops this object's coroutines before the scene switch; DOTween tweens are cleared
            // separately in OnDestroy.
            StopAllCoroutines();
            HowManyGamesTwoWePlayed1.PlayedGameIncrement();
            SceneLoader.Instance.SwitchToScene(Scenes.Menu);
        }

        private void ItemMove()
        {
            if (isTwoPlusChosen)
            {
                LogicOfTwoPlusTap();
            }
            else
            {

                LogicOfFivePlusMoving();
            }


        }

        private void LogicOfFivePlusMoving()
        {
            //Hack
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log("Tap 5+");

                EventsManager1.Instance.TriggerEvent("GameController->SetTimerToZerro");

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Items need 3D colliders tagged Item within 500 units of the camera ray.
                if (Physics.Raycast(ray, out var hit, 500))
                {
                    if (hit.collider.CompareTag("Item"))
                    {
                        _item = hit.collider.gameObject.GetComponent<Item1>();
                        _item.Select();
                        SoundManager.Instanse.SoundPlay("TapBag");
                    }
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (_item)
                {
                    EventsManager1.Instance.TriggerEvent("GameController->SetTimerToZerro");
                    // Each frame the item moves a tenth of the remaining way per deltaTime toward
                    // the pointer. Assigning a Vector2 sets the item's z to 0.
                    _item.transform.position = Vector2.Lerp(_item.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition), Time.deltaTime * 10);
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (_item)
                {
                    EventsManager1.Instance.TriggerEvent("GameController->SetTimerToZerro");
                    _item.UnSelect();
                    // A refused drop sends the item back to the world origin; either way the
                    // reference is cleared on release.
                    if (!Interface.Convayor.AddItem(_item))
                    {
                        _item.GoTo(Vector3.zero);
                        SoundManager.Instanse.SoundPlay("Wrong");
                    }
                    else
                    {
                        SoundManager.Instanse.SoundPlay("Right");
                    }
                    _item = null;
                }
            }
        }

        private void LogicOfTwoPlusTap()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The arrow controller's timer resets on every press, even while taps are
                // disabled.
                EventsManager1.Instance.TriggerEvent("TwoPlusArrowController->SetTimerToZero");
                if (isCanTap)
                {
                    Debug.Log("Tap");

                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out var hit, 500))
                    {
                        if (hit.collider.CompareTag("Item"))
                        {
                            _item = hit.collider.gameObject.GetComponent<Item1>();
                            SoundManager.Instanse.SoundPlay("TapBag");
                            // The result is ignored; refusal feedback comes from the sounds inside
                            // AddItemFotTwoPlus.
                            Interface.Convayor.AddItemFotTwoPlus(_item);
                            _item = null;
                        }
                    }
                }
            }
        }

        #region Listener functions
        private void ChangeIsCanTapToTrue()
        { isCanTap = true; }

        private void ChangeIsCanTapToFalse()
        { isCanTap = false; }

        private void SetTimerToZerro()
        { timer = 0; }

        private void SetisCanPeppaTalkUseArrowsToTrue()
        {
            isCanPeppaTalkUseArrows = true;
        }

        private void SetisCanPeppaTalkUseArrowsToFalse()
        {
            isCanPeppaTalkUseArrows = false;
        }

        #endregion

        private void OnDestroy()
        {
            EventsManager1 eventsManager = EventsManager1.Instance;

            eventsManager.StopListening("GameController->ChangeIsCanTapToTrue", ChangeIsCanTapToTrue);
            eventsManager.StopListening("GameController->ChangeIsCanTapToFalse", ChangeIsCanTapToFalse);
            eventsManager.StopListening("GameController->SetTimerToZerro", SetTimerToZerro);
            eventsManager.StopListening("GameController->SetisCanPeppaTalkUseArrowsToTrue", SetisCanPeppaTalkUseArrowsToTrue);
            eventsManager.StopListening("GameController->SetisCanPeppaTalkUseArrowsToFalse", SetisCanPeppaTalkUseArrowsToFalse);

            // Kills every active DOTween tween, including the arrow pulses, so callbacks do not
            // reach destroyed objects after the scene changes.
            DOTween.Clear();
        }
    }
}
