/*
 * Runs the security check. The four characters, shuffled in Awake, go through one at a time: each
 * walks to WayPoint1 while their bag rides the conveyor to the scanner, and a random number of
 * that bag's items become drag-game rounds. Each round sets targetItem, shows a tip and starts
 * SayItem; dropping the matching item slides it into place and later hides it. After each
 * character the bag moves on through MoveBag, and after the last one the officer finds a stowaway
 * and Scene6_1 loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenveFen;
using UnityEngine;

public class Scene5 : DragGame {

    // no serialized reference to objects on scene, in order to reduce size of assets
    private PlayerController   pepaController;
    private PlayerController georgeController;
    private PlayerController   mamaController;
    private PlayerController   papaController;

    private bool pepaTalk;

    // talk params
    private int soundHash;

    // Drag game field

    public Animator         xRayConveyor;
    /// <summary>
    /// Turned on and off with SetActive to play the conveyor sound; its position is also where the
    /// bag and scanner clips play.
    /// </summary>
    public GameObject       conveyorSound;
    public AudioClip scanerSound;
    public AudioClip bagSound;
    public AudioClip beetleSound;
    public AudioClip itemDropSound;

    public SpriteRenderer arrow;
    /// <summary>
    /// Only indexes 0 and 1 are used: 1 is lit while a bag is being checked, and 0 otherwise.
    /// </summary>
    public GameObject[]   lamps;
    /// <summary>
    /// Indexed by FindBag: 0 papa, 1 mama, 2 Pepa, 3 George, so it needs at least four entries.
    /// </summary>
    public GameObject[]   bags;
    /// <summary>
    /// Each entry needs a Mark component, and FindMark activates the one whose playerType matches.
    /// </summary>
    public GameObject[]   marks;

    /// <summary>
    /// The mark shown last; FindMark plays its "mark 1" animation before the next mark is
    /// activated.
    /// </summary>
    private GameObject activeMark;

    /// <summary>
    /// The item the current round asks for; CheckIsDropCorrect and OnDropItem both compare against
    /// it.
    /// </summary>
    public Items targetItem;

    /// <summary>
    /// Set only in the ending after the last character; once set, OnDropItem no longer hides the
    /// arrow or schedules HideItem.
    /// </summary>
    bool gameFinished;
    private List<PlayerController> playerControllers;
    /// <summary>
    /// Read by Update to fade the arrow: SayItem sets it, and a correct drop clears it.
    /// </summary>
    private bool appear;

    private void Awake() {

        OnGameFinished   += GameFinished;
        OnDropCorrect    += OnDropItem;
        OnHelperFirst    += DragGame_OnHelperFirst;
        OnHelperSecond   += DragGame_OnHelperSecond;
        OnDropWrongNoPar += DragGame_OnDropWrongNoPar;
        OnItemTaken      += DragGame_OnItemTaken;

        pepaController    = GameObject.Find("Pepa")      .GetComponent<PlayerController>();
        georgeController  = GameObject.Find("George")    .GetComponent<PlayerController>();
        mamaController    = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController    = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();

        pepaController   .walkSpeed = 3f;
        georgeController .walkSpeed = 3f;
        mamaController   .walkSpeed = 3f;
        papaController   .walkSpeed = 3f;

        playerControllers = new List<PlayerController>();
        playerControllers.Add(pepaController);
        playerControllers.Add(georgeController);
        playerControllers.Add(mamaController);
        playerControllers.Add(papaController);

        // Fisher-Yates shuffle in place: slot i swaps with a random index from i to Count-1, since
        // Range excludes its upper bound. Each of the 24 orders of the four characters is equally
        // likely.
        for (int i = 0; i < playerControllers.Count; i++) {
            PlayerController temp   = playerControllers[i];
            int randomIndex = UnityEngine.Random.Range(i, playerControllers.Count);
            playerControllers[i]    = playerControllers[randomIndex];
            playerControllers[randomIndex] = temp;
        }

        OverrideHelperDelay(3);
    
    }

    private void Start() {
        InitLayers();

        StartCoroutine(Process());

    }

    /// <summary>
    /// Throws if no SoundMusicController exists, because FindObjectOfType then returns null.
    /// </summary>
    public void DestroyItemsDelayed() {
        Destroy(FindObjectOfType<SoundMusicController>().gameObject);
    }

    private void OnDestroy() {
        OnGameFinished   -= GameFinished;
        OnDropCorrect    -= OnDropItem;
        OnHelperFirst    -= DragGame_OnHelperFirst;
        OnHelperSecond   -= DragGame_OnHelperSecond;
        OnDropWrongNoPar -= DragGame_OnDropWrongNoPar;
        OnItemTaken      -= DragGame_OnItemTaken;

    }

    private void InitLayers() {
        StaticParams.SetOrderInLayer("Hippo_mama", 20);
        StaticParams.SetOrderInLayer("Hippo_papa", 60);
        StaticParams.SetOrderInLayer("George",     100);
        StaticParams.SetOrderInLayer("Pepa",       140);
    }

    /// <summary>
    /// Same polling contract as Scene3's helper, with debug logging. Callers that need a new clip
    /// to start at once set soundHash to 0 first, as SayItem does.
    /// </summary>
    public bool TalkDelayed(string _clipName, bool isStrongNameEqual) {
        Debug.Log("!!!TalkDelayed: " + _clipName);
        if (soundHash == 0) {Debug.Log("soundHash is zero!");
            soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName, isStrongNameEqual);
        }
        if (SoundEffectsController.IsThisClipEnded(soundHash)) { return true; }
        soundHash = 0;
        return false;
    }

    /// <summary>
    /// Handles the characters in turn. The next one starts only after the previous one has reached
    /// WayPoint1 and finished all of their rounds.
    /// </summary>
    private IEnumerator Process() {
        yield return new WaitForSeconds(1f);
        SoundEffectsController.Play_By_Name_Delayed("Now, Let's go together to the departure control zone", false);
        yield return new WaitForSeconds(1f);

        for (int i = 0; i < playerControllers.Count; i++) {
            // FindMark and, later, WalkToEnd run as separate coroutines, so the mark change and
            // the walk past the scanner overlap with this loop.
            StartCoroutine(FindMark(playerControllers[i]));
            playerControllers[i].Walk("WayPoint1");
            
            while (playerControllers[i].WalkCheck()) {
                yield return new WaitForEndOfFrame();
            }
            StartCoroutine(WalkToEnd(playerControllers[i], i));
            GameObject bag = FindBag(playerControllers[i]);
            // Items are spawned into the scene bag before it is shown. The Bag under the character
            // is then hidden, and the scene bag takes its place on the conveyor.
            bag.GetComponent<Bag>().SpawnItems();

            if (GameSettings.IsSoundsEnabled()) {
                AudioSource.PlayClipAtPoint(bagSound, conveyorSound.transform.position);
                conveyorSound.SetActive(true);
            }
            playerControllers[i].GetComponentInChildren<Bag>().gameObject.SetActive(false);
            bag.SetActive(true);
            bag.GetComponent<Bag>().moveSpeed = 2f;
            bag.GetComponent<Bag>().Move("BagStop1");

            xRayConveyor.enabled = true;
            
            // Scanning waits until the bag has reached BagStop1.
            while (bag.GetComponent<Bag>().MoveCheck()) {
                yield return new WaitForEndOfFrame();

            }
            if (GameSettings.IsSoundsEnabled()) {
                AudioSource.PlayClipAtPoint(scanerSound, conveyorSound.transform.position);

            }

            lamps[0].SetActive(false);
            lamps[1].SetActive(true);
            conveyorSound.SetActive(false);
            xRayConveyor.enabled = false;
            bag.GetComponent<Bag>().ShowBags();

            List<GameObject> items          = bag.GetComponent<Bag>().items;
            
            // Rounds for this bag: Range(1, n) gives 1 to n-1, so a bag with 5 items yields 1 to 4
            // rounds and never asks for every item.
            int gamesCount = UnityEngine.Random.Range(1, items.Count);
            // Shuffling before the first gamesCount entries are taken makes each round ask for a
            // different, randomly chosen item.
            for (int j = 0; j < items.Count; j++) {
                GameObject temp = items[j];
                var newIndx = UnityEngine.Random.Range(j, items.Count);
                items[j] = items[newIndx];
                items[newIndx] = temp;
            }

            for (int j = 0; j < gamesCount; j++) {
                targetItem = items[j].GetComponent<DragGame_Child>().item;
                bag.GetComponent<Bag>().ShowTip(targetItem);
                // Started by name, because the string form of StopCoroutine in the ending can stop
                // only coroutines started that way.
                StartCoroutine("SayItem", targetItem);

                // Each round resets the level and starts the base game, and the loop below waits
                // until the inherited game flag clears.
                OverrideLevelParams(1, false, string.Empty, pepaController);
                StartGame();

          

          while (game) {
                    yield return new WaitForEndOfFrame();
                }

                // The two-second pause between rounds is skipped for the last character.
                if (i != playerControllers.Count - 1) {
                    yield return new WaitForSeconds(2f);
                }

            }

// For every character but the last, the lamps reset, the bag is emptied and MoveBag sends it on
// without waiting, and the outer loop moves to the next character.
if (i != playerControllers.Count - 1) {
                lamps[0].SetActive(true);
                lamps[1].SetActive(false);
                bag.GetComponent<Bag>().DestroyItems();
                StartCoroutine(MoveBag(bag));
            } else {
    // Ending: clears game, sets gameFinished, stops SayItem and all sound, and plays the officer's
    // bug_out animation with the stowaway line. Two seconds later come the beetle sound, the bag's
    // exit and the removal of the item spawner, and Scene6_1 loads four seconds after that.
    Debug.Log("Bug");
    game = false;
    gameFinished = true;
    StopCoroutine("SayItem");
    FindObjectOfType<Officer>().anim.Play("bug_out");
    SoundEffectsController.StopAll();
    // Cleared so that a later TalkDelayed call starts a new clip rather than polling the stopped
    // one.
    soundHash = 0;
    SoundEffectsController.Play_By_Name_Delayed("Aha I found a stowaway", false);

    yield return new WaitForSeconds(2f);

    if (GameSettings.IsSoundsEnabled()) {
        AudioSource.PlayClipAtPoint(beetleSound, transform.position);

    }

    
    lamps[0].SetActive(true);
    lamps[1].SetActive(false);
                bag.GetComponent<Bag>().DestroyItems();
                StartCoroutine(MoveBag(bag));
                Destroy(FindObjectOfType<ItemSpawn>().gameObject);
                yield return new WaitForSeconds(4f);
                SceneLoader.Instance.SwitchToScene(Scenes.Scene6_1);

}

}

}

/// <summary>
/// Runs beside Process: after one second the character walks to WayPoint2, then to an end point
/// named from the enum, so PlayerType.mama gives "EndPointmama".
/// </summary>
private IEnumerator WalkToEnd(PlayerController pc, int point) {
        yield return new WaitForSeconds(1f);
        pc.Walk("WayPoint2");
        while (pc.WalkCheck()) {
            yield return new WaitForEndOfFrame();
        }

            pc.Walk("EndPoint" + pc.playerType.ToString());
            while (pc.WalkCheck()) {
                yield return new WaitForEndOfFrame();
            }

    }

    /// <summary>
    /// Places the bag at BagStop2 and runs it to BagStop3 at the speed Process set (2), with
    /// conveyor animation and sound. It then stops the conveyor and sends the bag at speed 4 to
    /// BagStop4.
    /// </summary>
    private IEnumerator MoveBag(GameObject bag) {
        bag.transform.position = GameObject.Find("BagStop2").transform.position;
        bag.GetComponent<Bag>().Move("BagStop3");
        xRayConveyor.enabled = true;
        if (GameSettings.IsSoundsEnabled()) {
            conveyorSound.SetActive(true);
        }
        while (bag.GetComponent<Bag>().MoveCheck()) {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(0.1f);
        xRayConveyor.enabled = false;
        conveyorSound.SetActive(false);
        bag.GetComponent<Bag>().moveSpeed = 4f;
        bag.GetComponent<Bag>().Move("BagStop4");
        while (bag.GetComponent<Bag>().MoveCheck()) {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Any PlayerType other than the four listed returns null, and the Bag lookup in Process then
    /// throws.
    /// </summary>
    private GameObject FindBag(PlayerController pc) {
        GameObject bag = null;
        if (pc.playerType == PlayerType.pApa) {
            bag = bags[0];
        }
        if (pc.playerType == PlayerType.mama) {
            bag = bags[1];
        }
        if (pc.playerType == PlayerType.pEpa) {
            bag = bags[2];
        }
        if (pc.playerType == PlayerType.george) {
            bag = bags[3];
        }
        return bag;
    }

    /// <summary>
    /// If another mark is active, its "mark 1" animation plays and half a second passes before the
    /// new mark is activated and remembered. The earlier mark object is not deactivated here.
    /// </summary>
    private IEnumerator FindMark(PlayerController pc) {
        foreach (GameObject m in marks) {
            if (m.GetComponent<Mark>().playerType == pc.playerType) {
                if (activeMark != null) {
                    activeMark.GetComponent<Animator>().Play("mark 1");
                    yield return new WaitForSeconds(0.5f);
                }
                m.SetActive(true);
                activeMark = m;
            }
        }
    }

    #region ------------------------------------------------ Drag Game

    /// <summary>
    /// Accepts only targetItem, whatever parent it lands on. The item glides to that parent; unless
    /// the game has finished, the arrow fades, sounds stop and HideItem completes the drop two
    /// seconds later.
    /// </summary>
    private void OnDropItem(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent) {
        if (_DragGame_Child.item == targetItem) {
            if (GameSettings.IsSoundsEnabled()) {
                AudioSource.PlayClipAtPoint(itemDropSound, transform.position);

            }
                StartCoroutine(MoveToCorrectPlace(_DragGame_Child.transform, _DragGame_Parent.transform));

            if (!gameFinished) {
                appear = false;
                SoundEffectsController.StopAll();
                StartCoroutine(HideItem(_DragGame_Child, _DragGame_Parent));
            }
        }

    }

    /// <summary>
    /// Delays DropCorret by two seconds, so the item first glides toward its parent.
    /// </summary>
    private IEnumerator HideItem(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent) {
        yield return new WaitForSeconds(2f);
        _DragGame_Child.DropCorret(_DragGame_Parent);
    }

    private void DragGame_OnHelperSecond() {
    }

    /// <summary>
    /// Hint: the single TalkDelayed call starts the prompt only when soundHash is 0. Every XRayItem
    /// holding the current target shakes.
    /// </summary>
    private void DragGame_OnHelperFirst() {
        TalkDelayed("Put the thing on the table to control check", false);
        XRayItem[] xRays = FindObjectsOfType<XRayItem>();
        foreach (var x in xRays) {
            if (x.item == targetItem) {
                x.Shake();
            }
        }

    }

    private void DragGame_OnDropWrongNoPar() {
    }

    private void GameFinished() {
    }

    private void DragGame_OnItemTaken(DragGame_Child child) {
    }

    /// <summary>
    /// Checks only the dropped transform: it must carry a DragGame_Child whose item is targetItem,
    /// and hit2 is not used.
    /// </summary>
    public override bool CheckIsDropCorrect(DragGame_Parent hit2, Transform hit) {
        if (targetItem == hit.GetComponent<DragGame_Child>().item) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Each frame closes 5·deltaTime of the remaining gap, about 8% at 60 fps, so a 1-unit gap
    /// needs about 61 frames to get within 0.005. Assigning the Vector2 sets z to 0, and the
    /// do-while always takes at least one step.
    /// </summary>
    public override IEnumerator MoveToCorrectPlace(Transform _from, Transform _to) {
        do {
            _from.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_from.position, _to.position) > 0.005f);
    }
    /// <summary>
    /// Moves the arrow's alpha toward 1 while appear is set and toward 0 otherwise, closing
    /// 5·deltaTime of the difference each frame.
    /// </summary>
    private void Update() {
        UpdateHard();
        if (appear) {
            arrow.color = Color.Lerp(arrow.color, Color.white, Time.deltaTime * 5);
        } else {
            arrow.color = Color.Lerp(arrow.color, new Color(1, 1, 1, 0), Time.deltaTime * 5);

        }
    }

    #endregion ------------------------------------------ Drag Game

    /// <summary>
    /// Maps the item to a clip name; unknown values throw ArgumentOutOfRangeException. It shows the
    /// arrow, stops sounds and clears soundHash so the line starts at once. The officer then plays
    /// bug_detected from its first frame and speaks the suspicion line, and the "officer" object
    /// returns to idle.
    /// </summary>
    IEnumerator SayItem(Items item) {
        string phrase = "";
        switch (item) {
            case Items.Glasses:
                phrase = "pp - sunglasses";
                break;
            case Items.Newspaper:
                phrase = "pp - newspaper";
                break;
            case Items.Camera:
                phrase = "pp - camera";
                break;
            case Items.AlarmClock:
                phrase = "pp - pp - alarm clock";
                break;
            case Items.Costume:
                phrase = "pp - suit";
                break;
            case Items.Passports:
                phrase = "pp - passports";
                break;
            case Items.Flashlight:
                phrase = "pp - flashlight";
                break;
            case Items.Thongs:
                phrase = "pp - flip-flops";
                break;
            case Items.Dress:
                phrase = "pp - dress";
                break;
            case Items.Hat:
                phrase = "pp - hat";
                break;
            case Items.Shoes:
                phrase = "pp - shoes";
                break;
            case Items.Necklace:
                phrase = "pp - necklace";
                break;
            case Items.Handbag:
                phrase = "pp - handbag";
                break;
            case Items.Towel:
                phrase = "pp - towel";
                break;
            case Items.Binoculars:
                phrase = "pp - binoculars";
                break;
            case Items.Laptop:
                phrase = "pp - laptop";
                break;
            case Items.Umbrella:
                phrase = "pp - umbrella";
                break;
            case Items.Bear:
                phrase = "pp - bear";
                break;
            case Items.SwimmingSuit:
                phrase = "pp - swimsuit";
                break;
            case Items.Circle:
                phrase = "pp - rubber ring";
                break;
            case Items.Panama:
                phrase = "pp - panama";
                break;
            case Items.Ball:
                phrase = "pp - ball";
                break;
            case Items.Phone:
                phrase = "pp - phone";
                break;
            case Items.Markers:
                phrase = "pp - coloring pens";
                break;
            case Items.Ship:
                phrase = "pp - ship";
                break;
            case Items.Notebook:
                phrase = "pp - notebook";
                break;
            case Items.Bucket:
                phrase = "pp - bucket";
                break;
            case Items.Shovel:
                phrase = "pp - shovel";
                break;
            case Items.Dinosaur:
                phrase = "pp - Dinosaur";
                break;
            case Items.Earplugs:
                phrase = "pp - watering can";
                break;
            case Items.Shorts:
                phrase = "pp - shorts";
                break;
            case Items.Car:
                phrase = "pp - toy car";
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        appear = true;
        SoundEffectsController.StopAll();
        soundHash = 0;
        while (TalkDelayed(phrase, false)) {
            yield return new WaitForEndOfFrame();
        }
        FindObjectOfType<Officer>().anim.Play("bug_detected", 0, 0f);
        yield return new WaitForSeconds(0.5f);
        while (TalkDelayed("I think this thing is suspicious", false)) {
            yield return new WaitForEndOfFrame();
        }
        GameObject.Find("officer").GetComponent<Animator>().Play("idle", 0, 0f);
        Debug.Log("SayItem");

    }
}
