/*
 * Runs a cabin mini-game in which 2 or 3 seated passengers call the stewardess and the player must
 * tap the item each one wishes for. Start seats passengers from cross-scene data, groups them into
 * rows, marks a random subset as harmful and wires the click handlers. Update then serves one
 * passenger at a time: isCanMakeQuery gates each new alarm, an alarm click walks the stewardess
 * and camera to the row, a correct item completes the passenger, and MoveBack either re-arms the
 * gate or, once every chosen passenger is done, records progress and loads the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AirportNew.AirportEnums;
using AirportNew.AirportEnums.States;
using AirportNew.PassangersSeatingsMiniGame.Character;
using Assets.Game._Airport_New.Scripts._Telvivik;
using Assets.Game._Airport_New.Scripts.Telvivik;
using DG.Tweening;
using FenveFen;
using UnityEngine;
using Random = UnityEngine.Random;

public class HarmfulGameController : MonoBehaviour {
    [SerializeField]
    private List<MyPassangerHarmful> _pessengersAll = new List<MyPassangerHarmful>();

    /// <summary>
    /// Filled from cross-scene data, then cut down to only the chosen harmful passengers, in the
    /// order they will be served.
    /// </summary>
    private List<MyPassangerHarmful> _pessengersNeed = new List<MyPassangerHarmful>();

    [SerializeField]
    private Stewardess _stewardess;

    [SerializeField]
    private List<MyChair> _chairs = new List<MyChair>();

    [SerializeField]
    private List<ChairsRow> _chairsRows = new List<ChairsRow>();

    [SerializeField]
    private List<ItemSet> _allItemSets = new List<ItemSet>();

    /// <summary>
    /// Item sets already wished for in this session. Types are compared, so no two served
    /// passengers share a wish type.
    /// </summary>
    private List<ItemSet> _usedItemSets = new List<ItemSet>();

    [SerializeField]
    private bool isCanMakeQuery;

    [SerializeField]
    private int needCompletedTimes;

    private int countCompletedTimes;

    /// <summary>
    /// Index into _pessengersNeed of the next passenger to raise an alarm; it advances once per
    /// query.
    /// </summary>
    private int _cursor;

    [SerializeField]
    private List<MyItem> _items = new List<MyItem>();

    [SerializeField]
    private float speedMove;

    /// <summary>
    /// The passenger currently being served. Item clicks are checked against this passenger's wish.
    /// </summary>
    private MyPassangerHarmful _currenPassengerService;

    private int countHarmfulClients;

    /// <summary>
    /// Level number written to progress when this game finishes.
    /// </summary>
    private int _currentLvl = 8;
    
    public AudioSource dictor;
    public AudioSource Steps;

    private void Start() {
        Init();
        ActivateItems(false);
    }

    /// <summary>
    /// The order matters: passengers must be seated before rows are filled, and rows are filled
    /// before SetHarmfulClients trims the list, so rows hold every seated passenger while only
    /// harmful ones get handlers.
    /// </summary>
    private void Init() {
        _stewardess.GetAnimator().speed *= 1.3f;
        SitDownPassengers();
        FillingRows();
        SetHarmfulClients();
        SetActions();
        isCanMakeQuery = true;
    }

    public void Update() {
        if (isCanMakeQuery) {
            MakeQuery();
        }
    }

    /// <summary>
    /// Clearing the flag first lets only one alarm fire until MoveBack sets it again.
    /// </summary>
    private void MakeQuery() {
        isCanMakeQuery = false;
        var currenPassenger = _pessengersNeed[_cursor];
        _cursor++;
        currenPassenger.Alarm();
    }

    /// <summary>
    /// Chairs pair up into rows: ids 0 and 1 go to row 0, 2 and 3 to row 1, and so on up to id 7.
    /// Any other id joins no row.
    /// </summary>
    private void FillingRows() {
        foreach (var passanger in _pessengersNeed)
            switch (passanger.GetChair().id) {
                case 0:
                case 1:
                    _chairsRows[0].AddPassenger(passanger);
                    break;
                case 2:
                case 3:
                    _chairsRows[1].AddPassenger(passanger);
                    break;
                case 4:
                case 5:
                    _chairsRows[2].AddPassenger(passanger);
                    break;
                case 6:
                case 7:
                    _chairsRows[3].AddPassenger(passanger);
                    break;
            }
    }

    private void SetActions() {
        foreach (var passeng in _pessengersNeed) {
            // An alarm click sends the stewardess to the row first. The wish is chosen and items
            // are enabled only after the camera arrives.
            passeng.GetAllarm().OnMouseBDown += () => {
                _currenPassengerService = passeng;

                Action action = () => {
                    var itemSate = Test(passeng);
                    _currenPassengerService.GetAllarm().ActivateAlarm(false, _currenPassengerService.IsVeryHarmful());
                    _currenPassengerService.WishSmth(itemSate);
                    ActivateItems(true);
                };
                MoveNext(action);
            };

            // Once a passenger completes, the stewardess returns and the next query or the level
            // end follows.
            passeng.OnComplete += MoveBack;
        }

        foreach (var item in _items) {
            item.OnMouseBDown += () => {
                CheckTypeItem(item);
            };
        }
    }

    /// <summary>
    /// Picks a random item set, redrawing while it is a Toy unless the passenger is George or
    /// Peppa, then recursing until the type is unused. The result is recorded so later passengers
    /// cannot receive the same type.
    /// </summary>
    private ItemSet Test(MyPassangerHarmful passeng) {
        var item = _allItemSets.GetRandomElement();

        while (item.type == HarmfulItem.Toy &&
               (passeng.GetPassangerType() != Passanger.George &&
               passeng.GetPassangerType() != Passanger.Peppa)) {
            item = _allItemSets.GetRandomElement();
        }

        if (CheckIfItemBeenUsed(item)) {
            item = Test(passeng);
        }

        _usedItemSets.Add(item);
        return item;
    }

    private bool CheckIfItemBeenUsed(ItemSet item) {
        foreach (var u in _usedItemSets)
            if (item.type == u.type)
                return true;
        return false;
    }

    /// <summary>
    /// On a match, items are disabled and a temporary sprite copy flies from the item to the
    /// passenger over 0.5 s, then completes them. A wrong pick only plays a clip and a sad
    /// animation, so the player can try again. Clips are skipped while the announcer source is
    /// still playing.
    /// </summary>
    private void CheckTypeItem(MyItem item) {
        if (item.type == _currenPassengerService.GetWish().type) {
            ActivateItems(false);
            var gmo = new GameObject();

            gmo.AddComponent<SpriteRenderer>();

            gmo.GetComponent<SpriteRenderer>().sortingLayerName = "Level/BeforeCharacters";
            gmo.GetComponent<SpriteRenderer>().sortingOrder = 10;
            gmo.GetComponent<SpriteRenderer>().sprite = item.GetSprite();
            gmo.transform.position = item.gameObject.transform.position;
            // The scale comes from the first item set of the same type, shrunk to 65 percent.
            gmo.transform.localScale = _allItemSets.First(it => it.type == item.type).scale * 0.65f;
            gmo.transform.DOMove(_currenPassengerService.transform.position, 0.5f)
                .OnComplete(() => {
                    gmo.GetComponent<SpriteRenderer>().sortingLayerName = "Dafault";
                    _currenPassengerService.Complete();
                    _currenPassengerService.SwitchAnimation(PersAnim.Joy);
                    if(!dictor.isPlaying)
                	AudioController.PlayStream(dictor, LanguageAudio.GetSoundByName("sds-34", true));
                    Destroy(gmo);
                });
        } else {
            if(!dictor.isPlaying)
            	AudioController.PlayStream(dictor, LanguageAudio.GetSoundByName("sds-35", true));
            _currenPassengerService.SwitchAnimation(PersAnim.BecomeSad);
        }
    }

    private void ActivateItems(bool enabled) {
        foreach (var item in _items)
            item.ActiveCollider(enabled);
    }

    /// <summary>
    /// Walks the stewardess to the current passenger's row and moves and zooms the camera, then
    /// runs OnEnd. The row is the last one that holds a passenger of the current passenger's type.
    /// </summary>
    private void MoveNext(Action OnEnd) {
        _stewardess.ChangeStateBehaviour(StateEnum.TAKE_ITEM_STATE);
        var chairRow = _chairsRows.Last(ch => ch.GetPassengers().Any(p =>
            p.GetPassangerType() == _currenPassengerService.GetPassangerType()));
        DOVirtual.DelayedCall(0.5f, () => {
            // speedMove acts as seconds per unit: a distance of 4 with speedMove 0.5 gives 2 s.
            var time = CalculateMoveTime(_stewardess.transform.position, chairRow.GetStewardessPosition());
            Steps.Play();
            _stewardess.Move(time, chairRow.GetStewardessPosition(), () => {
                _stewardess.ChangeStateBehaviour(StateEnum.IDLE_STATE);
                Steps.Stop();
            });


            // Rows nearer the start delay the camera longer. After scaling, row A waits 1.15 ×
            // 0.66 ≈ 0.76 s. The camera tween lasts time − delay, so it ends about when the
            // stewardess arrives.
            var delay = 1f;

            switch (chairRow.type) {
                case ChairRow.A:
                    delay = 1.15f;
                    break;
                case ChairRow.B:
                    delay = 1f;
                    break;
                case ChairRow.C:
                    delay = 0.5f;
                    break;
                case ChairRow.D:
                    delay = 0f;
                    break;
            }

            delay *= 0.66f;
            
            DOVirtual.DelayedCall(delay, () => {
                var sequence = DOTween.Sequence();
                sequence.SetEase(Ease.Linear);
                sequence.Join(Camera.main.transform.DOMove(chairRow.GetCameraPosition(), time - delay));
                sequence.Join(Camera.main.DOOrthoSize(3.35f, time - delay));
                sequence.OnComplete(() => {
                    if (OnEnd != null) OnEnd();
                });
            });
        });
    }

    /// <summary>
    /// Mirrors the stewardess, walks her to x = 7 on her current y, then mirrors her back.
    /// Meanwhile the camera returns to the origin at zoom 4.5 over the same time.
    /// </summary>
    private void MoveBack() {
        _stewardess.transform.localScale = new Vector2(_stewardess.transform.localScale.x * -1f,
            _stewardess.transform.localScale.y);
        _stewardess.ChangeStateBehaviour(StateEnum.TAKE_ITEM_STATE);
        DOVirtual.DelayedCall(0f, () => {
            var time = CalculateMoveTime(_stewardess.transform.position, new Vector2(7f, _stewardess.transform.position.y));
            Steps.Play();
            _stewardess.MoveX(time, 7f, () => {
                _stewardess.transform.localScale = new Vector2(_stewardess.transform.localScale.x * -1f,
                    _stewardess.transform.localScale.y);
                Steps.Stop();
                _stewardess.ChangeStateBehaviour(StateEnum.IDLE_STATE);
                // The level ends when the count of served passengers reaches countHarmfulClients.
                // Otherwise the gate reopens for the next alarm.
                countCompletedTimes++;
                if (countCompletedTimes == countHarmfulClients)
                    StartCoroutine(LoadNextAfterEndPhrase());
                else
                    isCanMakeQuery = true;
            });

            var sequence = DOTween.Sequence();
            sequence.SetEase(Ease.Linear);
            sequence.Join(Camera.main.transform.DOMove(new Vector3(0f, 0f, Camera.main.transform.position.z), time));
            sequence.Join(Camera.main.DOOrthoSize(4.5f, time));
        });
    }

    private float CalculateMoveTime(Vector2 current, Vector2 target) {
        var distance = Vector2.Distance(current, target);
        var time = distance * speedMove;
        return time;
    }

    /// <summary>
    /// When the stored data holds fewer entries than there are passengers, it is rebuilt with one
    /// default entry per index. Each entry then picks the last passenger of its type and the last
    /// chair with its id.
    /// </summary>
    private void SitDownPassengers() {
        if (CroossSceneData.GetData().Count < _pessengersAll.Count) {
            CroossSceneData.Clear();
            for (var i = 0; i < _pessengersAll.Count; i++)
                CroossSceneData.AddData(new Data(i, (ColorsEnum)i));
        }

        var data = CroossSceneData.GetData();

        foreach (var item in data) {
            var pas = _pessengersAll.Last(p => p.GetPassangerType() == item.passanger);
            _pessengersNeed.Add(pas);

            var chair = _chairs.Last(ch => ch.id == item.id);
            chair.SetColor(item.color);

            // The chair must be set before SetLayer and SetParent, because both read it.
            pas.SetChair(chair);
            pas.SetLayer();
            pas.SetParent();
        }
    }

    /// <summary>
    /// Random.Range(2, 4) on ints yields 2 or 3. After the shuffle, index 0 is very harmful and the
    /// rest are harmful. GetRange then keeps only those, so at least that many passengers must be
    /// seated.
    /// </summary>
    private void SetHarmfulClients() {
        countHarmfulClients = Random.Range(2, 4);
        _pessengersNeed = _pessengersNeed.Shuffle();
        print(_pessengersNeed[0].name + " => is Very Harmfull");
        for (var i = 0; i < countHarmfulClients; i++) {
            if (i == 0) {
                _pessengersNeed[i].SetVeryHarmful(true);
                continue;
            }

            _pessengersNeed[i].SetHarmful(true);
        }

        _pessengersNeed = _pessengersNeed.GetRange(0, countHarmfulClients);
    }

    /// <summary>
    /// Waits out the rest of the current announcer clip: a 3 s clip at 1.2 s waits 1.8 s.
    /// </summary>
    private IEnumerator LoadNextAfterEndPhrase() {
        float delay = dictor.isPlaying && dictor.clip != null ? dictor.clip.length - dictor.time : 0f;

        yield return new WaitForSeconds(delay);

        LoadNextLevel();
    }

    /// <summary>
    /// Progress only rises to _currentLvl and never drops. PlayerPrefs.GetInt returns 0 for a
    /// missing key. When progress equals the total game count, the after-complete counter also
    /// grows by one on each finish.
    /// </summary>
    private void LoadNextLevel() {
        int completedCount = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);
        if (completedCount < _currentLvl)
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);

        if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) ==
            MinigamesLoader.CurrentGamesAmount) {
            var _counter = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
            _counter += 1;
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, _counter);
        }

        SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default);
    }

    private void OnDestroy() {
        CroossSceneData.SetNewData();
    }
}
