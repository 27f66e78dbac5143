/*
 * Runs a baggage-sorting drag game in which bags ride conveyors and the player drags each one onto
 * the character whose type matches it. Awake caches the character controllers and makes runtime
 * copies of the bag prefabs. Start hooks handlers onto the DragGame events, which OnDestroy
 * unhooks, and then starts Process. Process waits for an intro line, starts SpawnBag on a 3-second
 * repeat, and holds while the base-class game flag is true. When the flag clears, it records
 * progress in PlayerPrefs and loads the map. Each conveyor's addedObject slot holds the one bag it
 * carries; the slot is set when a bag is spawned, dropped or moved back, and cleared when the bag
 * is taken or delivered.
 */
using Assets.Game._Airport_New.Scripts;
using Assets.Game._Airport_New.Scripts._Telvivik;
using Assets.Game._Airport_New.Scripts.Telvivik;
using DG.Tweening;
using FenveFen;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(DragGame))]
public class Scene8 : DragGame
{
    public Transform Jiraff;
    /// <summary>
    /// Prefabs only; Awake instantiates one copy of each into bagsList, and the game works on those
    /// copies.
    /// </summary>
    public GameObject[] bags;
    /// <summary>
    /// Runtime bag instances; SpawnBag reshuffles this list in place on every call.
    /// </summary>
    public List<GameObject> bagsList;
    public GameObject[] conveyors;
    public Transform startPosition;
    public AudioClip winBaggage, tapBag, bag, wrong;
    public AudioSource conveyorSound;
    /// <summary>
    /// Filled in Awake through GameObject.Find by object name; if an object is missing, Find
    /// returns null and the GetComponent call throws.
    /// </summary>
    PlayerController pepaController, georgeController, mamaController, papaController, pandaPapaController, pandaMamaController, pandaKidController;
    /// <summary>
    /// Correct character drops so far; OnDropItem restarts the round only while this stays below 4.
    /// </summary>
    int count;
    /// <summary>
    /// Progress value written to SCENES_GAMES_COMPLETE when this scene ends, and only when the
    /// stored value is lower.
    /// </summary>
    private int _currentLvl = 10;
    /// <summary>
    /// Static handle assigned in Awake, so it refers to whichever Scene8 ran Awake last.
    /// </summary>
    public static Scene8 instance;

    void Awake() {
        instance = this;

        pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        pandaPapaController = GameObject.Find("panda_papa").GetComponent<PlayerController>();
        pandaMamaController = GameObject.Find("panda_mama").GetComponent<PlayerController>();
        pandaKidController = GameObject.Find("panda_kid").GetComponent<PlayerController>();

        Assets.Game._Airport_New.Scripts.Telvivik.Utils.SetSortingLayer(Jiraff, "Room");

        bagsList = new List<GameObject>();
        for (int i = 0; i < bags.Length; i++) {
            // Instantiate makes a copy, so the moveSpeed of 1 is set on the instance and the
            // prefab is left alone.
            GameObject bag = Instantiate(bags[i]);
            bag.GetComponent<Bag>().moveSpeed = 1;


            bagsList.Add(bag);
        }
    }
    void Start() {
        Airport3Parameters.SetBackMusic(0.5f);

        // Each subscription here has a matching unsubscription in OnDestroy.
        OnGameFinished += GameFinished;
        OnDropCorrect += OnDropItem;
        OnHelperFirst += DragGame_OnHelperFirst;
        OnHelperSecond += DragGame_OnHelperSecond;
        OnDropWrongNoPar += DragGame_OnDropWrongNoPar;
        OnItemTaken += DragGame_OnItemTaken;
        InitLayers();
        // Sound settings are read only once, at Start, so later changes do not switch the conveyor
        // loop on or off.
        if (GameSettings.IsSoundsEnabled()) {
            conveyorSound.enabled = true;
        }
        else {
            conveyorSound.enabled = false;
        }

        StartCoroutine(Process());
    }

    public void DestroyItemsDelayed() {
        // Destroys the GameObject of the first SoundMusicController found; FindObjectOfType
        // returns null when there is none, and the .gameObject access then throws.
        Destroy(FindObjectOfType<SoundMusicController>().gameObject);
    }

    private void OnDestroy() {
        OnGameFinished -= GameFinished;
        OnDropCorrect -= OnDropItem;
        OnHelperFirst -= DragGame_OnHelperFirst;
        OnHelperSecond -= DragGame_OnHelperSecond;
        OnDropWrongNoPar -= DragGame_OnDropWrongNoPar;
        OnItemTaken -= DragGame_OnItemTaken;
    }

    private void InitLayers() {
        // Pepa gets the highest value (160) and George the lowest (30).
        StaticParams.SetOrderInLayer("Hippo_mama", 120);
        StaticParams.SetOrderInLayer("Hippo_papa", 90);
        StaticParams.SetOrderInLayer("George", 30);
        StaticParams.SetOrderInLayer("Pepa", 160);
        StaticParams.SetOrderInLayer("panda_kid", 60);
        StaticParams.SetOrderInLayer("panda_mama", 80);
        StaticParams.SetOrderInLayer("panda_papa", 100);
    }

    private IEnumerator Process() {
        yield return new WaitForSeconds(0.5f);

        pepaController.animPlayer.Play("idle");
        georgeController.animPlayer.Play("idle");
        mamaController.animPlayer.Play("idle");
        papaController.animPlayer.Play("idle");

        // Polls every frame for as long as TalkDelayed reports true for the intro clip.
        while (pepaController.TalkDelayed("hp-17", false)) {
            yield return new WaitForEndOfFrame();
        }

        // The first spawn happens at once and then every 3 seconds; SpawnBag is found by its
        // string name.
        InvokeRepeating("SpawnBag", 0f, 3f);

        // The same OverrideLevelParams/StartGame pair is issued again after each drop in
        // OnDropItem.
        OverrideLevelParams(1, false, string.Empty, pepaController);
        StartGame();

        while (game) {
            yield return new WaitForEndOfFrame();
        }

        Debug.Log("Finished");

        yield return new WaitWhile(() => pepaController.TalkDelayed_RandomPhrase(new string[] { "New adventures are waiting for us" }, false));

        yield return new WaitForSeconds(1f);


        // GetInt returns 0 for a missing key, so a first completion stores 10; a stored 12 stays
        // 12, because the value is only raised.
        int lvl = PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE);

        if (lvl < _currentLvl) {
            PlayerPrefs.SetInt(Airport3Parameters.SCENES_GAMES_COMPLETE, _currentLvl);
        }
        // Runs on every completion while the stored value equals CurrentGamesAmount, adding one
        // each time; a missing key goes from 0 to 1.
        if (PlayerPrefs.GetInt(Airport3Parameters.SCENES_GAMES_COMPLETE) == MinigamesLoader.CurrentGamesAmount) {
            int afterNum = PlayerPrefs.GetInt(Airport3Parameters.SCENES_AFTER_COMPLETE);
            afterNum += 1;

            PlayerPrefs.SetInt(Airport3Parameters.SCENES_AFTER_COMPLETE, afterNum);
        }


        SceneLoader.Instance.SwitchToScene(Scenes.Map, SceneLoader.TransitionMethod.Default, -1, LoadSceneMode.Single);
    }

    void SpawnBag() {
        // Fisher-Yates shuffle: Random.Range with ints excludes its upper bound, so slot i swaps
        // with an index from i to Count-1, and the last slot swaps only with itself.
        for (int i = 0; i < bagsList.Count; i++) {
            GameObject temp = bagsList[i];
            int randomIndex = UnityEngine.Random.Range(i, bagsList.Count);
            bagsList[i] = bagsList[randomIndex];
            bagsList[randomIndex] = temp;
        }

        foreach (var conveyor in conveyors) {
            // Only a conveyor that MoveCheck reports as not moving is reset to startPosition and
            // loaded.
            if (!conveyor.GetComponent<Conveyor>().MoveCheck()) {
                conveyor.transform.position = startPosition.position;
                // MoveBags runs on each pass of this loop, before the bag is checked.
                foreach (var item in bagsList) {
                    MoveBags(conveyor.GetComponent<Conveyor>());


                    // A bag qualifies only when it is not already riding, not waiting after
                    // delivery and not being dragged; the first match is attached at the conveyor
                    // origin.
                    if (!item.GetComponent<Bag>().moveIt && !item.GetComponent<Bag>().wait
                        && item.GetComponent<DragGame_Child>().currentState != DragGame_Child_State.drag) {
                        item.transform.parent = conveyor.transform;
                        item.GetComponent<DragGame_Child>().parent = conveyor.transform;
                        item.transform.localPosition = Vector3.zero;
                        item.GetComponent<Bag>().moveIt = true;

                        if (item.GetComponent<DragGame_Child>().type != PlayerType.other) {
                            // Range(0, 3) yields 0, 1 or 2, so a character's bag triggers the hint
                            // about one time in three, 1.5 s later.
                            if (UnityEngine.Random.Range(0, 3) == 0) {
                                StartCoroutine(PepaTalkDelayed("Take off our bags from the conveyor belt", 1.5f));
                            }
                        }


                        conveyor.GetComponent<Conveyor>().addedObject = item;

                        // Returning here means each call loads at most one bag onto one conveyor.
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first waypoint uses Move and the rest are queued in order, ending at BagWayPointLast.
    /// </summary>
    private void MoveBags(Conveyor conveyor) {
        conveyor.Move("BagWayPoint1");
        conveyor.MoveAddQueue("BagWayPoint2");
        conveyor.MoveAddQueue("BagWayPoint3");
        conveyor.MoveAddQueue("BagWayPoint4");
        conveyor.MoveAddQueue("BagWayPoint5");
        conveyor.MoveAddQueue("BagWayPoint6");
        conveyor.MoveAddQueue("BagWayPoint7");
        conveyor.MoveAddQueue("BagWayPointLast");
    }

    IEnumerator PepaTalkDelayed(string phrase, float delay) {
        yield return new WaitForSeconds(delay);
        // Waits out the delay, then polls for as long as TalkDelayed returns true.
        yield return new WaitWhile(() => pepaController.TalkDelayed(phrase, false));
    }

    void OnDropItem(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent) {
        if (GameSettings.IsSoundsEnabled()) {
            AudioSource.PlayClipAtPoint(bag, this.transform.position);
        }

        // A parent of type other is a conveyor, and a bag goes onto it only when its slot is
        // empty; otherwise the bag is marked not placed.
        if (_DragGame_Parent.type == PlayerType.other) {
            if (_DragGame_Parent.GetComponent<Conveyor>().addedObject == null) {
                Debug.Log("Dropping to conveyor: " + _DragGame_Parent.name);

                _DragGame_Child.GetComponent<DragGame_Child>().placed = true;

                // Stops any earlier mover on this bag so that two coroutines do not lerp the same
                // transform.
                if(_DragGame_Child.ieCurrentMover != null) {
                    StopCoroutine(_DragGame_Child.ieCurrentMover);
                }
                _DragGame_Child.ieCurrentMover = MoveToCorrectPlace(_DragGame_Child.transform, _DragGame_Parent.transform);
                StartCoroutine(_DragGame_Child.ieCurrentMover);
                _DragGame_Child.transform.parent = _DragGame_Parent.transform;
                _DragGame_Child.parent = _DragGame_Parent.transform;

                _DragGame_Parent.GetComponent<Conveyor>().addedObject = _DragGame_Child.gameObject;
                _DragGame_Child.GetComponent<BoxCollider2D>().enabled = true;

                if (_DragGame_Child.type != PlayerType.other) {
                    _DragGame_Child.GetComponent<Bag>().outlineGreen.SetActive(true);
                }
            }
            else {
                _DragGame_Child.GetComponent<DragGame_Child>().placed = false;
            }

            // Set in both branches, so the bag resumes riding whether or not the conveyor took it.
            _DragGame_Child.GetComponent<Bag>().moveIt = true;

            OverrideLevelParams(1, false, string.Empty, pepaController);
            StartGame();
        }
        else {
            if (_DragGame_Child.type == _DragGame_Parent.type) {
                // A drop on George counts for nothing while georgeTrigger is marked taken.
                if (_DragGame_Parent.type == PlayerType.george && GameObject.Find("georgeTrigger").GetComponent<TriggerControl>().taken) {

                }
                else {
                    count += 1;

                    if (_DragGame_Child.type != PlayerType.other) {
                        _DragGame_Child.currentState = DragGame_Child_State.dropCorrect;
                    }
                    else {
                        _DragGame_Child.currentState = DragGame_Child_State.dropWrong;
                    }
                    _DragGame_Child.GetComponent<Bag>().wait = true;


                    // Frees the source conveyor slot, which assumes the bag's stored parent has a
                    // Conveyor. The bag is detached and its collider turned off so it cannot be
                    // picked up again.
                    StartCoroutine(MoveToCorrectPlace(_DragGame_Child.transform, _DragGame_Parent.transform));
                    _DragGame_Child.parent.GetComponent<Conveyor>().addedObject = null;
                    _DragGame_Child.transform.parent = null;
                    _DragGame_Child.parent = null;
                    _DragGame_Child.GetComponent<BoxCollider2D>().enabled = false;

                    // On the fourth correct drop, StartGame is not called again.
                    if (count < 4) {
                        OverrideLevelParams(1, false, string.Empty, pepaController);
                        StartGame();
                    }
                }
            }
        }
    }

    void DragGame_OnHelperFirst() {
        // Looks only at taken character bags; each has a one-in-three chance to play the hint, and
        // the loop stops after the first hint plays.
        foreach (var item in bagsList) {
            if (item.GetComponent<DragGame_Child>().type != PlayerType.other && item.GetComponent<Bag>().taken) {
                if (UnityEngine.Random.Range(0, 3) == 0) {
                    SoundEffectsController.Play_By_Name_Delayed("Place bag on the conveyor belt back", false);
                    break;
                }
            }
        }
    }

    void DragGame_OnHelperSecond() {
        Debug.Log("DragGame_OnHelperSecond");
    }

    void DragGame_OnDropWrongNoPar() {
        Debug.Log("NOT RIGHT!!!");
        StartCoroutine(PepaTalkDelayed("Not right", 0f));
    }

    void GameFinished() {

    }

    public override bool CheckIsDropCorrect(DragGame_Parent hit2, Transform hit) {
        if (hit2 == null)
            return false;
        if (hit == null)
            return false;

        // A conveyor (type other) accepts any bag, and a character accepts only its own type. A
        // null on either side is rejected, and a hit without DragGame_Child throws.
        if (hit2.type == hit.GetComponent<DragGame_Child>().type || hit2.type == PlayerType.other) {
            return true;
        }
        else {
            return false;
        }
    }

    void DragGame_OnItemTaken(DragGame_Child child) {
        Debug.Log("OnItemTaken");

        if (GameSettings.IsSoundsEnabled()) {
            AudioSource.PlayClipAtPoint(tapBag, this.transform.position);
        }

        // Any exception from hiding the green outline is swallowed, and the red outline is still
        // hidden after it.
        try {
            child.GetComponent<Bag>().outlineGreen.SetActive(false);
        }
        catch { }
        child.GetComponent<Bag>().outlineRed.SetActive(false);

        if(child.type == PlayerType.other && child.GetComponent<Bag>().taken && GameObject.Find("georgeTrigger").GetComponent<TriggerControl>().taken) {
            Debug.Log("georgeTrigger taken = false");
            // Picking up a bag of type other that was taken frees georgeTrigger, which lets
            // George's drops count again.
            GameObject.Find("georgeTrigger").GetComponent<TriggerControl>().taken = false;
        }

        child.GetComponent<Bag>().taken = false;
        child.placed = false;
        if (child.parent) {
            Debug.Log("child.parent found");
            if (child.parent.GetComponent<Conveyor>()) {
                Debug.Log("Deleting child reference");
                // Releases the conveyor slot as soon as the bag is lifted, so SpawnBag and
                // MoveBack can reuse that conveyor.
                child.parent.GetComponent<Conveyor>().addedObject = null;
            }
        }

        child.SetDefaultPosition();

        // A bag that is not waiting has its current parent saved for MoveBack before it is
        // detached.
        if (!child.GetComponent<Bag>().wait) {
            child.SaveParent(child.transform.parent);
            child.transform.parent = null;
        }

        child.GetComponent<Bag>().wait = false;
        child.GetComponent<Bag>().StopMove();
        child.GetComponent<Bag>().moveIt = false;
    }

    public override IEnumerator MoveToCorrectPlace(Transform _from, Transform _to) {
        _from.GetComponent<DragGame_Child>().isInMoveNow = true;
        Debug.Log("MoveToCorrectPlace _from = " + _from.name);
        Debug.Log("MoveToCorrectPlace _to = " + _to.name);
        Vector3 pos = Vector3.zero;

        // For a conveyor, the bag is reparented and eased to local zero; otherwise the target's
        // world position is used as the local goal.
        if (_to.GetComponent<Conveyor>()) {
            pos = Vector3.zero;
            _from.parent = _to;
        }
        else {
            pos = _to.position;
        }

        do {
            // A factor of deltaTime*10 at 60 fps is about 0.17, so each frame closes roughly a
            // sixth of the remaining gap. The loop ends once the world distance is 0.005 or less.
            _from.localPosition = Vector2.Lerp(_from.localPosition, pos, Time.deltaTime * 10);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_from.position, _to.position) > 0.005f);


        _from.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();


        // A correct delivery keeps its dropCorrect state, and every other arrival goes back to
        // defaultState.
        if (_from.GetComponent<DragGame_Child>().currentState != DragGame_Child_State.dropCorrect) {
            _from.GetComponent<DragGame_Child>().currentState = DragGame_Child_State.defaultState;
        }


        // Each character target gets its own temporary sorting layer and order, for example George
        // gets Default at 70; a conveyor target matches none of these.
        if (_to.GetComponent<DragGame_Parent>().type == PlayerType.pApa) {
            _from.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("UI", 200);
        }
        else if (_to.GetComponent<DragGame_Parent>().type == PlayerType.mama) {
            _from.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("dog", 200);
        }
        else if (_to.GetComponent<DragGame_Parent>().type == PlayerType.pEpa) {
            _from.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("Room", 100);
        }
        else if (_to.GetComponent<DragGame_Parent>().type == PlayerType.george) {
            _from.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("Default", 70);
        }

        _from.GetComponent<DragGame_Child>().isInMoveNow = false;
    }

    public override IEnumerator MoveBack(Transform _objectToMove) {
        _objectToMove.GetComponent<DragGame_Child>().placed = false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack = true;

        // The bag returns to its saved conveyor if that slot is free, or else to the first
        // conveyor with an empty slot. If every slot is full, its parent is left unchanged.
        if (_objectToMove.GetComponent<DragGame_Child>().parent.GetComponent<Conveyor>().addedObject == null) {
            _objectToMove.parent = _objectToMove.GetComponent<DragGame_Child>().parent;
            _objectToMove.GetComponent<DragGame_Child>().parent.GetComponent<Conveyor>().addedObject = _objectToMove.gameObject;
            Debug.Log("Moving back to " + _objectToMove.parent.name);
        }
        else {
            foreach (var conveyor in conveyors) {
                if (conveyor.GetComponent<Conveyor>().addedObject == null) {
                    _objectToMove.parent = conveyor.transform;
                    conveyor.GetComponent<Conveyor>().addedObject = _objectToMove.gameObject;
                    Debug.Log("Parent found: " + _objectToMove.parent.name);
                    break;
                }
            }
        }


        do {
            // Eases toward local zero at deltaTime*8 and stops within 0.05; the tap sound plays
            // only after it arrives.
            _objectToMove.transform.localPosition = Vector2.Lerp(_objectToMove.transform.localPosition, Vector3.zero, Time.deltaTime * 8);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_objectToMove.transform.localPosition, Vector3.zero) > 0.05f);

        if (GameSettings.IsSoundsEnabled()) {
            AudioSource.PlayClipAtPoint(tapBag, this.transform.position);
        }


        // Puts the bag back to riding and clears busyBack, and the order and sorting layer are
        // restored only after the move.
        _objectToMove.GetComponent<DragGame_Child>().currentState = DragGame_Child_State.defaultState;
        _objectToMove.GetComponent<Bag>().moveIt = true;
        _objectToMove.GetComponent<Bag>().wait = false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack = false;
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
    }

    private void Update() {
        // UpdateHard from the base class runs once per frame.
        UpdateHard();
    }
}
