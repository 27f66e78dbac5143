/*
 * Runs a matching puzzle where DragGame_Child items go onto DragGame_Parent targets of equal type,
 * and partsLeft counts the matches still needed. After OverrideLevelParams and StartGame,
 * UpdateHard or UpdateEasy does one frame of work per call. UpdateHard handles press, drag and
 * release onto a target. UpdateEasy places an item on its first matching target on a single tap.
 * Results go out through static events. A repeating helper coroutine raises two timed hint events
 * and restarts after each correct placement. Wrong drops glide back to their start positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragGame : MonoBehaviour
{
    #region events

    /// <summary>
    /// These static events are shared by every DragGame instance. Each is raised without a null
    /// check, so raising one with no handler attached throws NullReferenceException.
    /// </summary>
    public delegate void DropCorrect(DragGame_Child element, DragGame_Parent parent);
    public static event DropCorrect
        OnDropCorrect;

    public static event DropCorrect
        OnDropWrong;

    public delegate void DropWrong();
    public static event DropWrong
        OnDropWrongNoPar;

    public delegate void GameFinished();
    public static event GameFinished
        OnGameFinished;

    public delegate void delHelper();
    public static event delHelper
        OnHelperFirst;
    public static event delHelper
        OnHelperSecond;

    public delegate void ItemCheck(DragGame_Child child);
    public static event ItemCheck
        OnItemTaken;

    /// <summary>
    /// When several handlers are attached, only the last handler's return value decides whether the
    /// tap counts as correct.
    /// </summary>
    public delegate bool TapCorrect(DragGame_Child element);
    public static event TapCorrect
        OnTapCorrect;

    #endregion

    #region Param

    /// <summary>
    /// game gates all per-frame work and the hint loop, and turns false when partsLeft reaches 0.
    /// </summary>
    public bool game;

    /// <summary>
    /// Holds the grabbed item, or null; the value carries across frames from press through drag to
    /// release.
    /// </summary>
    public Transform hit;

    public bool pressed;

    /// <summary>
    /// Number of correct placements still needed; at 0 the next update ends the game.
    /// </summary>
    private int partsLeft;
    /// <summary>
    /// When isGetByName is set, only objects whose name contains nameChild can be picked; otherwise
    /// any object with a DragGame_Child can be picked.
    /// </summary>
    private bool isGetByName;
    private string nameChild;
    private float helperTimer;

    public bool ShowHint;

    /// <summary>
    /// Marks that a press happened; the Scene10 tap-answer path consumes it on release.
    /// </summary>
    private bool _tapped = false;

    private IEnumerator ieHelper;
    /// <summary>
    /// Seconds between hint events; as a byte it ranges from 0 to 255.
    /// </summary>
    private byte helperDelay = 5;

    private PlayerController pepaController_base;

    #endregion

    #region Metods

    

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Scene10")
        {
            InitLayers();
        }
    }

    /// <summary>
    /// Sets sorting layers for four named objects through StaticParams and gives one of them an
    /// order of 20 within its layer.
    /// </summary>
    void InitLayers()
    {
        StaticParams.SetLayer("Hippo_mama", "up2");
        StaticParams.SetLayer("Hippo_papa", "up1");
        StaticParams.SetLayer("Pepa", "up4");

        StaticParams.SetLayer("George", "up5");
        StaticParams.SetOrderInLayer("George", 20);
    }

    /// <summary>
    /// Also starts the hint cycle. OverrideLevelParams must set partsLeft first; otherwise
    /// partsLeft is still 0 and the first update finishes the game.
    /// </summary>
    public virtual void StartGame()
    {
        game = true;
        RunHelper();
    }

    /// <summary>
    /// This overload also stores a PlayerController. The three-argument version leaves any
    /// previously stored controller unchanged.
    /// </summary>
    public virtual void OverrideLevelParams(int _partsLeft, bool _isGetByName, string _nameChild, PlayerController _pepaControler)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
        pepaController_base = _pepaControler;
    }

    public virtual void OverrideLevelParams(int _partsLeft, bool _isGetByName, string _nameChild)
    {
        partsLeft = _partsLeft;
        nameChild = _nameChild;
        isGetByName = _isGetByName;
    }

    /// <summary>
    /// Handles one frame of drag mode, checking press, drag and release in that order. Once
    /// partsLeft reaches 0 it clears game and raises OnGameFinished; because game gates later
    /// calls, the event fires once.
    /// </summary>
    public void UpdateHard()
    {
        if (game)
        {
            HelperUpdate();

            if (partsLeft > 0)
            {
                // Hit
                if (Input.GetMouseButtonDown(0))
                {
                    _tapped = true;
                    pressed = false;

                    RaycastHit2D _hit = new RaycastHit2D();
                    Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // RaycastAll with a zero direction returns the colliders at the point. The
                    // loop keeps the last one that carries a DragGame_Child, so overlapping items
                    // resolve to whichever comes last in the array.
                    RaycastHit2D[] hits = Physics2D.RaycastAll(wp, Vector2.zero);
                    if (hits != null)
                    {
                        foreach (RaycastHit2D recthit in hits)
                        {
                            if (recthit.transform.GetComponent<DragGame_Child>())
                            {
                                _hit = recthit;
                            }
                        }
                    }

                    // If nothing matched, _hit stays the default struct with a null transform, so
                    // hit becomes null.
                    hit = _hit.transform;

                    if (hit)
                    {
                        if (isGetByName ? hit.name.Contains(nameChild) : hit.GetComponent<DragGame_Child>())
                        {
                            // Items that are gliding back or already moving are ignored. The held
                            // item's collider is disabled so the release raycast finds the parent
                            // beneath it rather than the item itself.
                            if (!hit.GetComponent<DragGame_Child>().busyBack && !hit.GetComponent<DragGame_Child>().isInMoveNow)
                            {
                                pressed = true;

                                hit.GetComponent<BoxCollider2D>().enabled = false;

                                if (SceneManager.GetActiveScene().name == "Scene8")
                                {
                                    hit.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("UI");
                                }
                                hit.GetComponent<DragGame_Child>().SetTemp__SortingLayer();

                                

                                hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.drag);
                                OnItemTaken(hit.GetComponent<DragGame_Child>());

                                
                            }
                        }
                    }

                }

                // A press that picked up nothing clears hit, so the release below has no item to
                // act on.
                if (Input.GetMouseButtonDown(0) && !pressed)
                {
                    hit = null;
                }

                // Drag
                if (Input.GetMouseButton(0))
                {
                    Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (hit && hit.GetComponent<DragGame_Child>() && !hit.GetComponent<DragGame_Child>().isInMoveNow)
                    {
                        if (hit.GetComponent<DragGame_Child>().currentState != DragGame_Child_State.dropCorrect)
                        {
                            // Lerp by deltaTime*5 closes part of the gap each frame. For example,
                            // at 60 fps it covers about 8% of the remaining distance, so the item
                            // trails the pointer.
                            hit.transform.position = Vector2.Lerp(hit.transform.position, worldPoint, Time.deltaTime * 5f);
                        }
                    }
                }

                // Release
                if (Input.GetMouseButtonUp(0))
                {
                    pressed = false;

                    // On release, the last DragGame_Parent under the pointer becomes the candidate
                    // target. If there is none, the target branch is skipped and the checks
                    // further down decide what happens to the item.
                    RaycastHit2D _hit = new RaycastHit2D();
                    Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    RaycastHit2D[] hits = Physics2D.RaycastAll(wp, Vector2.zero);
                    if (hits != null)
                    {
                        foreach (RaycastHit2D recthit in hits)
                        {
                            if (recthit.transform.GetComponent<DragGame_Parent>())
                            {
                                _hit = recthit;
                            }
                        }
                    }

                    if (_hit.collider && _hit)
                    {
                        if (_hit.transform.GetComponent<DragGame_Parent>())
                        {
                            // A type match decrements partsLeft, marks the item placed and
                            // restarts the hint countdown. A mismatch sends the item back and
                            // clears hit.
                            if (CheckIsDropCorrect(_hit.collider.GetComponent<DragGame_Parent>(), hit))
                            {
                                partsLeft -= 1;
                                hit.GetComponent<DragGame_Child>().placed = true;
                                hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropCorrect);
                                OnDropCorrect(hit.GetComponent<DragGame_Child>(), _hit.transform.GetComponent<DragGame_Parent>());

                                RunHelper();
                            }
                            else
                            {
                                if (hit)
                                {
                                    hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropWrong);
                                    hit.GetComponent<BoxCollider2D>().enabled = true;

                                    StartCoroutine(MoveBack(hit));

                                    hit = null;
                                }

                            }
                        }
                    }


                    UnityEngine.SceneManagement.Scene _currScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();

                    // Scene10 also accepts a release over empty space after a press, and
                    // OnTapCorrect decides whether the held item counts. A NullReferenceException
                    // raised in this block, for example when hit is null, is caught and only
                    // logged.
                    if (_currScene.name == "Scene10" && _tapped  && !_hit.collider)
                    {
                        AudioController.PlaySound("Pasport",
                                      AudioController.StreamGroup.FX, 1f, false, 1f);
                        _tapped = false;
                        try
                        {
                            if (OnTapCorrect(hit.GetComponent<DragGame_Child>()))
                            {
                                ShowHint = false;

                                partsLeft -= 1;
                                hit.GetComponent<DragGame_Child>().placed = true;
                                hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropCorrect);
                                RunHelper();
                            }
                            else
                            {
                                ShowHint = false;

                                if (hit)
                                {
                                    hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropWrong);
                                    hit.GetComponent<BoxCollider2D>().enabled = true;

                                    StartCoroutine(MoveBack(hit));

                                    hit = null;
                                }

                            }
                        }
                        catch (System.NullReferenceException ex)
                        {
                            print(ex.Message);
                        }
                        
                    }

                    // A held item that is still not placed is sent back to its start; a placed one
                    // is simply let go. In Scene8 the item's order is first set to UI.
                    if (hit && hit.GetComponent<DragGame_Child>())
                    {
                        if (!hit.GetComponent<DragGame_Child>().placed)
                        {
                            if (SceneManager.GetActiveScene().name == "Scene8")
                            {
                                hit.GetComponent<DragGame_Child>().SetTemp__OrderInLayer("UI");
                            }

                            hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropWrong);
                            hit.GetComponent<BoxCollider2D>().enabled = true;

                            StartCoroutine(MoveBack(hit));

                            hit = null;
                        }
                        else
                        {
                            hit = null;
                        }
                    }

                }
            }
            else if (partsLeft == 0)
            {
                game = false;
                OnGameFinished();
            }
        }
    }

    /// <summary>
    /// Tap mode with no dragging. A press on an eligible item scans every DragGame_Parent in the
    /// scene and places the item on the first whose type matches. If no target matches,
    /// OnDropWrongNoPar is raised.
    /// </summary>
    public virtual void UpdateEasy()
    {
        if (game)
        {
            HelperUpdate();

            if (partsLeft > 0)
            {
                // Hit
                if (Input.GetMouseButtonDown(0))
                {
                    // Unlike UpdateHard, only the single hit returned by Physics2D.Raycast is
                    // considered here.
                    RaycastHit2D _hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    hit = _hit.transform;

                    if (hit)
                    {
                        if (isGetByName ? hit.name.Contains(nameChild) : hit.GetComponent<DragGame_Child>())
                        {
                            if (!hit.GetComponent<DragGame_Child>().busyBack)
                            {
                                DragGame_Parent temp = null;
                                bool hit2_bool = false;
                                foreach (DragGame_Parent _temp in FindObjectsOfType<DragGame_Parent>())
                                {
                                    if (CheckIsDropCorrect(_temp, hit))
                                    {
                                        // The collider is disabled so a placed item can't be
                                        // tapped again. The child's DropCorret receives the
                                        // matched target, and the break stops the scan at the
                                        // first match.
                                        hit.GetComponent<BoxCollider2D>().enabled = false;
                                        hit.GetComponent<DragGame_Child>().SetTemp__OrderInLayer();
                                        hit.GetComponent<DragGame_Child>().SetTemp__SortingLayer();
                                        temp = _temp;

                                        partsLeft -= 1;
                                        hit.GetComponent<DragGame_Child>().placed = true;
                                        hit.GetComponent<DragGame_Child>().SetState(DragGame_Child_State.dropCorrect);

                                        hit.GetComponent<DragGame_Child>().DropCorret(temp.transform.GetComponent<DragGame_Parent>());
                                        OnDropCorrect(hit.GetComponent<DragGame_Child>(), temp.transform.GetComponent<DragGame_Parent>());

                                        RunHelper();

                                        hit2_bool = true;
                                        break;
                                    }
                                }

                                if (!hit2_bool)
                                {
                                    OnDropWrongNoPar();
                                }
                            }
                        }
                    }
                }
            }
            else if (partsLeft == 0)
            {
                game = false;
                OnGameFinished();
            }
        }
    }

    /// <summary>
    /// Called on every update while game is true; accumulates elapsed seconds in helperTimer.
    /// </summary>
    public virtual void HelperUpdate()
    {
        helperTimer += Time.deltaTime;
    }

    /// <summary>
    /// A match needs a non-null target and item, and the target's type must equal the item's
    /// DragGame_Child type.
    /// </summary>
    public virtual bool CheckIsDropCorrect(DragGame_Parent hit2, Transform hit)
    {
        if (!hit2) { return false; }
        if (!hit) { return false; }

        if (hit2.type == hit.GetComponent<DragGame_Child>().type)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Eases _from toward _to each frame until it is within 0.005 units, then restores its default
    /// sorting layer and order. Lerp by a fraction only approaches the target, so the distance
    /// threshold is what ends the loop.
    /// </summary>
    public virtual IEnumerator MoveToCorrectPlace(Transform _from, Transform _to)
    {
        Debug.Log("222");
        do
        {
            _from.position = Vector2.Lerp(_from.position, _to.position, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_from.position, _to.position) > 0.005f);      

        _from.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _from.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
    }

    /// <summary>
    /// The collider stays off and busyBack stays on for the whole return, so the item can't be
    /// grabbed mid-flight. Example: at 60 fps about 8% of the gap closes each frame, so a 2-unit
    /// gap drops below 0.05 in about 43 frames, after which both flags and the layers are restored.
    /// </summary>
    public virtual IEnumerator MoveBack(Transform _objectToMove)
    {
        _objectToMove.GetComponent<BoxCollider2D>().enabled = false;

        _objectToMove.GetComponent<DragGame_Child>().placed = false;
        _objectToMove.GetComponent<DragGame_Child>().busyBack = true;

        do
        {
            _objectToMove.transform.position = Vector2.Lerp(_objectToMove.transform.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition, Time.deltaTime * 5f);
            yield return new WaitForEndOfFrame();
        } while (Vector2.Distance(_objectToMove.transform.position, _objectToMove.GetComponent<DragGame_Child>().defaultPosition) > 0.05f);

        _objectToMove.GetComponent<DragGame_Child>().busyBack = false;
        _objectToMove.GetComponent<BoxCollider2D>().enabled = true;
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__OrderInLayer();
        _objectToMove.GetComponent<DragGame_Child>().ReturnDefault__SortingLayer();
    }

    /// <summary>
    /// The stored enumerator is stopped before a new one starts, so only one hint cycle runs and
    /// each call restarts the countdown.
    /// </summary>
    public virtual void RunHelper()
    {
        if (ieHelper != null)
        {
            StopCoroutine(ieHelper);
        }

        ieHelper = Helper();
        StartCoroutine(ieHelper);
    }

    /// <summary>
    /// Helper reads the delay at the top of each cycle, so a new value applies from the next cycle.
    /// </summary>
    public virtual void OverrideHelperDelay(byte _time)
    {
        helperDelay = _time;
    }

    /// <summary>
    /// Loops while game is true, raising OnHelperFirst after helperDelay seconds and OnHelperSecond
    /// after the same delay again. The game checks skip events when the game ends during a wait.
    /// With the default of 5, hints come at 5 and 10 s, then at 15 and 20 s.
    /// </summary>
    public virtual IEnumerator Helper()
    {
        while (game)
        {
            float v1 = helperDelay;
            yield return new WaitForSeconds(v1);
            if (game) OnHelperFirst();
            yield return new WaitForSeconds(v1);
            if (game) OnHelperSecond();
        }
    }

    #endregion
}
