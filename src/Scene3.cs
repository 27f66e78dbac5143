/*
 * Runs the packing scene. Awake looks up the four characters by name, and Start hooks the
 * drag-game callbacks and launches Process, which takes the scene from the intro line through the
 * drag game to the leaving animations and the switch to Scene4. During play, each correct drop
 * lowers itemCount and starts a new DragGame round while items remain. Picking up an item makes
 * Pepa speak a line for that item. Process leaves its waiting loop only when the inherited game
 * flag turns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenveFen;
using UnityEngine;


public class Scene3 : DragGame {

    // no serialized reference to objects on scene, in order to reduce size of assets
    private PlayerController pepaController;
    private PlayerController georgeController;
    private PlayerController mamaController;
    private PlayerController papaController;

    /// <summary>
    /// Number of items still to place. FindItems overwrites any Inspector value with a scene count,
    /// and OnDropItem lowers it by one per matching drop, so with 6 items the sixth correct drop
    /// brings it to 0.
    /// </summary>
    public int itemCount;

    // talk params
    private int soundHash;

    /// <summary>
    /// Find returns null when no object has that exact name, and GetComponent on it then throws, so
    /// the scene needs Pepa, George, Hippo_mama and Hippo_papa, each with a PlayerController.
    /// </summary>
    private void Awake() {
        pepaController   = GameObject.Find("Pepa").GetComponent<PlayerController>();
        georgeController = GameObject.Find("George").GetComponent<PlayerController>();
        mamaController   = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
        papaController   = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
    }

    /// <summary>
    /// OnDestroy removes exactly these six handlers, so a handler added here must also be removed
    /// there.
    /// </summary>
    private void Start() {
        OnGameFinished              += GameFinished;
        OnDropCorrect               += OnDropItem;
        OnHelperFirst               += DragGame_OnHelperFirst;
        OnHelperSecond              += DragGame_OnHelperSecond;
        OnDropWrongNoPar            += DragGame_OnDropWrongNoPar;
        OnItemTaken                 += DragGame_OnItemTaken;
        InitLayers();

        StartCoroutine(Process());
    }

    private void InitLayers() {
        StaticParams.SetOrderInLayer("Hippo_mama", 20);
        StaticParams.SetOrderInLayer("Hippo_papa", 40);
        StaticParams.SetOrderInLayer("George",     60);
        StaticParams.SetOrderInLayer("Pepa",       80);
    }



    private void OnDestroy() {
        OnGameFinished              -= GameFinished;
        OnDropCorrect               -= OnDropItem;
        OnHelperFirst               -= DragGame_OnHelperFirst;
        OnHelperSecond              -= DragGame_OnHelperSecond;
        OnDropWrongNoPar            -= DragGame_OnDropWrongNoPar;
        OnItemTaken                 -= DragGame_OnItemTaken;
    }


    /// <summary>
    /// Seats Pepa and George and waits until Pepa's intro line is done before counting items and
    /// starting the game. After the game flag clears, it plays a closing phrase, runs the four
    /// leaving animations and loads Scene4 2.5 seconds later.
    /// </summary>
    private IEnumerator Process() {
        pepaController.animPlayer.SetBool("sitIdle",true);
        georgeController.animPlayer.SetBool("sitIdle",true);
        pepaController.animPlayer.Play("idle_sit");
        georgeController.animPlayer.Play("idle_sit");
        mamaController.animPlayer.Play("idle");
        papaController.animPlayer.Play("idle");

        yield return new WaitForSeconds(0.5f);
        // TalkDelayed is polled once per frame, and the coroutine moves on only when it returns
        // false.
        while (pepaController.TalkDelayed("At first, it is necessary", false)) { yield return new WaitForEndOfFrame(); }
        // FindItems must run before StartGame so that itemCount holds the total that OnDropItem
        // counts down.
        FindItems();
        OverrideLevelParams(1, false, string.Empty, pepaController);
        StartGame();
        while (game) {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1f);
        // Pepa and all sound effects are stopped so the closing phrase does not overlap a pickup
        // line that is still playing.
        pepaController.StopTalking();
        SoundEffectsController.StopAll();
        // Called once and its result is ignored. soundHash is still 0 here, so the call starts one
        // of the three clips at random.
        TalkDelayed_RandomPhrase(new string[] { "All things collected", "It is so funny to prepare to travel", "The great adventure is waiting for us" }, false);

        pepaController.animPlayer.SetBool("sitIdle",false);
        georgeController.animPlayer.SetBool("sitIdle",false);
        pepaController.animPlayer.Play("leaving_the_room_Pepa");
        georgeController.animPlayer.Play("leaving_the_room_George");
        papaController.animPlayer.Play("leaving_the_room_Papa");
        mamaController.animPlayer.Play("leaving_the_room_Mama");

        yield return new WaitForSeconds(2.5f);
        SceneLoader.Instance.SwitchToScene(Scenes.Scene4);
    }

    /// <summary>
    /// Each lookup expects one such object; if none exists, FindObjectOfType returns null and
    /// reading gameObject throws.
    /// </summary>
    public void DestroyItemsDelayed() {
        Destroy(FindObjectOfType<ItemSpawn>().gameObject);
        Destroy(FindObjectOfType<SoundMusicController>().gameObject);
    }

    #region --------------------------------- Talk

    /// <summary>
    /// When soundHash is 0, starts a random clip from _clipName and stores its hash. Returns true
    /// while IsThisClipEnded reports true for that hash; on the first false it clears soundHash, so
    /// the next call starts a new random clip.
    /// </summary>
    public bool TalkDelayed_RandomPhrase(string[] _clipName, bool isStrongNameEqual) {
        if (soundHash == 0) {
            soundHash = SoundEffectsController.StopAnd_Play_By_Name_Random(_clipName, isStrongNameEqual);
        }

        if (SoundEffectsController.IsThisClipEnded(soundHash)) {
            return true;
        }
        soundHash = 0;
        return false;
    }

    #endregion ------------------------------ Talk --------------------

    #region =============================== Drag Game

    /// <summary>
    /// Counts only the DragGame_Child objects that are active when it runs.
    /// </summary>
    private void FindItems() {
        DragGame_Child[] children= FindObjectsOfType<DragGame_Child>();
        itemCount                = children.Length;

    }
    
    #region ----------------------------------------- Callbacks

    private void GameFinished()  { 
    }

    private void DragGame_OnDropWrongNoPar() {
    }
    #endregion DragGame_OnCardPlaced ----------------------

    /// <summary>
    /// Maps the picked-up item to one line, stops all sound effects and hands the line to Say. An
    /// Items value with no case throws ArgumentOutOfRangeException, so a new Items member needs a
    /// case here and in Scene5.SayItem.
    /// </summary>
    private void DragGame_OnItemTaken(DragGame_Child child) {
        string phrase;
        switch (child.item) {
            case Items.Glasses:
                phrase = "Put the sunglasses in dad's bag";
                break;
            case Items.Newspaper:
                phrase = "This is dad's newspaper";
                break;
            case Items.Camera:
                phrase = "Camera takes dad";
                break;
            case Items.AlarmClock:
                phrase = "This is dad's alarm clock";
                break;
            case Items.Costume:
                phrase = "Put the suit in dad's bag";
                break;
            case Items.Passports:
                phrase = "Passports takes dad";
                break;
            case Items.Flashlight:
                phrase = "This is dad's flashlight";
                break;
            case Items.Thongs:
                phrase = "Put the flip-flops in dad's bag";
                break;
            case Items.Dress:
                phrase = "This is mother's dress";
                break;
            case Items.Hat:
                phrase = "This is mother's hat";
                break;
            case Items.Shoes:
                phrase = "Put the shoes in mother's bag";
                break;
            case Items.Necklace:
                phrase = "Put the necklace in mother's bag";
                break;
            case Items.Handbag:
                phrase = "This is mother's handbag";
                break;
            case Items.Towel:
                phrase = "Put the towel in mother's bag";
                break;
            case Items.Binoculars:
                phrase = "Binoculars takes mom";
                break;
            case Items.Laptop:
                phrase = "Laptop takes mom";
                break;
            case Items.Umbrella:
                phrase = "It is Peppa's umbrella";
                break;
            case Items.Bear:
                phrase = "Put the bear in Peppa's bag";
                break;
            case Items.SwimmingSuit:
                phrase = "Put swimsuit in Peppa's bag";
                break;
            case Items.Circle:
                phrase = "Rubber ring takes Peppa";
                break;
            case Items.Panama:
                phrase = "It is Peppa's panama";
                break;
            case Items.Ball:
                phrase = "Ball takes Peppa";
                break;
            case Items.Phone:
                phrase = "This is Peppa's phone";
                break;
            case Items.Markers:
                phrase = "Put the coloring pens in Peppa's bag";
                break;
            case Items.Ship:
                phrase = "This is Jee's ship";
                break;
            case Items.Notebook:
                phrase = "This is Jee's notebook";
                break;
            case Items.Bucket:
                phrase = "Put the bucket in Jee's bag";
                break;
            case Items.Shovel:
                phrase = "Put the shovel in Jee's bag";
                break;
            case Items.Dinosaur:
                phrase = "This is Jee's Dinosaur";
                break;
            case Items.Earplugs:
                phrase = "Watering can takes Jee";
                break;
            case Items.Shorts:
                phrase = "Shorts takes Jee";
                break;
            case Items.Car:
                phrase = "Put the toy car in Jee's bag";
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        SoundEffectsController.StopAll();
        StartCoroutine(Say(phrase));
    }

    /// <summary>
    /// Each pickup starts its own Say, so several can poll Pepa's TalkDelayed at once when items
    /// are taken quickly.
    /// </summary>
    private IEnumerator Say(String phrase) {
        while (pepaController.TalkDelayed(phrase, false)) { yield return new WaitForEndOfFrame(); }
    }

    private void DragGame_OnHelperSecond() {
        Debug.Log("DragGame_OnHelperSecond");
    }

    /// <summary>
    /// Unless the inherited hit flag is set, picks one child at random and shakes it with every
    /// parent of the same type. The int Range excludes its upper bound, so 5 children give index 0
    /// to 4. With no children, index 0 is out of range and the empty catch swallows the exception.
    /// </summary>
    private void DragGame_OnHelperFirst() {
        Debug.Log("DragGame_OnHelperFirst");
        if(!hit) {
            DragGame_Child[] dragGame_Children  = FindObjectsOfType<DragGame_Child>();
            DragGame_Parent[] dragGame_Parents   = FindObjectsOfType<DragGame_Parent>();
            int random = UnityEngine.Random.Range(0, dragGame_Children.Length);
            foreach (var dragGame_Parent in dragGame_Parents) {
                try {
                    if (dragGame_Children[random].type == dragGame_Parent.type) {
                        dragGame_Parent.Shake();
                        dragGame_Children[random].Shake();
                    }
                } catch {
                }
            }
        }
    }

    private void Update() {
        UpdateHard();
    }

    #endregion ------------------------------- Drag Game






    #region =============================== Drag Game Overrided

    /// <summary>
    /// A matching type counts as correct: itemCount drops and DropCorret runs. While items remain,
    /// the level is reset and StartGame begins the next round; at 0 only a log line is written.
    /// With itemCount 3, drops leave 2, 1, 0, and only the first two restart the game.
    /// </summary>
    private void OnDropItem(DragGame_Child _DragGame_Child, DragGame_Parent _DragGame_Parent) {
        if (_DragGame_Parent.type == _DragGame_Child.type) {
            itemCount--;
            _DragGame_Child.DropCorret(_DragGame_Parent);
            if (itemCount <= 0) {
                // Game finished !
                Debug.Log("Drag game finished");
            }
            else {
                OverrideLevelParams(1, false, string.Empty, pepaController);
                StartGame();

            }
        }
        else {
            DragGame_OnDropWrongNoPar();
        }
    }
    #endregion ---------------------------- Drag Game Overrided

}
