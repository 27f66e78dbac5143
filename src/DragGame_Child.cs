/*
 * Drag-and-drop piece that stores its start position, its scale and each child sprite's sorting
 * order and layer in Start, then lets drag code switch these to temporary values and back.
 * SetState picks a target scale (size_Default, size_Drag or size_End). While isNeedChangeSize is
 * on, Update eases the uniform scale toward that target every frame. The ReturnDefault methods
 * restore only what Start captured, so Start must run before they are useful.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragGame_Child : MonoBehaviour
{
    public DragGame_Child_State currentState;
    public int number;
    public Vector2 defaultPosition;

    public bool placed;

    [HideInInspector]
    public bool busyBack;

    [HideInInspector]
    public bool isInMoveNow;

    public bool isNeedChangeSortingLayer;

    public string dragSortingLayerName;

    public PlayerType type;

    public Items item;

    public int objValue;

    /// <summary>
    /// Filled once in Start, so sprites added later are not touched by the order and layer methods.
    /// </summary>
    public List<OrdersLayerParams> list_orderParams = new List<OrdersLayerParams>();

    public IEnumerator currentCoroutine;

    public bool isNeedChangeSize;

    private float size_Default;
    private float size_CurrentTarget;

    public float size_Drag;
    public float size_End;

    public bool isNeedChangeRotate;

    private float shakeDuration;

    public int dragOrderInLayer = 100;


    public IEnumerator ieCurrentMover;

    public Transform parent;

    [System.Serializable]
    public class OrdersLayerParams
    {
        public int defaultOrderInLayer;

        public SpriteRenderer currentSprite;

        public string defaultSortingLayerName;
    }

    private void Start()
    {
        defaultPosition = new Vector2(transform.position.x, transform.position.y);
        size_Default = transform.localScale.x;
        // The true argument includes inactive children, so sprites hidden at start are tracked
        // too.
        foreach (var c in GetComponentsInChildren<SpriteRenderer>(true))
        {
            OrdersLayerParams p = new OrdersLayerParams();
            p.currentSprite = c;
            p.defaultOrderInLayer = c.sortingOrder;
            p.defaultSortingLayerName = c.sortingLayerName;
            list_orderParams.Add(p);
        }
        if (isNeedChangeSize)
        {
            size_CurrentTarget = size_Default;
        }
    }

    private void Update()
    {
        if (isNeedChangeSize)
        {
            // Each frame the scale moves a fraction of the remaining gap. At scale 1, target 1.5
            // and deltaTime 0.02, k = 1 + 0.5*0.04 = 1.02, so the scale approaches the target
            // without exactly reaching it.
            float k = Mathf.Lerp(transform.localScale.x, size_CurrentTarget, Time.deltaTime * 2f);
            transform.localScale = new Vector3(k, k, k);
        }
    }


    public void Shake()
    {
        // Layer 0 at normalized time 0 restarts the state from its first frame, even if it is
        // already playing.
        GetComponent<Animator>().Play("ItemAnimation", 0, 0f);
    }

    public void DropCorret(DragGame_Parent _DragGame_Parent)
    {
        currentState = DragGame_Child_State.dropCorrect;
        gameObject.SetActive(false);
    }

    public void ReturnDefault__OrderInLayer()
    {
        foreach (var c in list_orderParams)
        {
            c.currentSprite.sortingOrder = c.defaultOrderInLayer;
        }
    }

    /// <summary>
    /// Adds to the current order, not the stored default, so two calls without
    /// ReturnDefault__OrderInLayer between them add twice: default 5 with dragOrderInLayer 100
    /// gives 105, then 205.
    /// </summary>
    public void SetTemp__OrderInLayer()
    {
        foreach (var c in list_orderParams)
        {
            c.currentSprite.sortingOrder = c.currentSprite.sortingOrder + dragOrderInLayer;
        }
    }

    public void SetTemp__OrderInLayer(int order)
    {
        foreach (var c in list_orderParams)
        {
            c.currentSprite.sortingOrder = c.currentSprite.sortingOrder + order;
        }
    }


    public void SetTemp__OrderInLayer(string name, int order)
    {
        foreach (var c in list_orderParams)
        {
            c.currentSprite.sortingLayerName = name;
            c.currentSprite.sortingOrder = c.currentSprite.sortingOrder + order;
        }
    }

    public void SetTemp__OrderInLayer(string name)
    {
        foreach (var c in list_orderParams)
        {
            c.currentSprite.sortingLayerName = name;
        }
    }

    /// <summary>
    /// Does nothing unless isNeedChangeSortingLayer is set; the string overloads of
    /// SetTemp__OrderInLayer change the layer whatever the flag, and while the flag is off this
    /// will not undo them.
    /// </summary>
    public void ReturnDefault__SortingLayer()
    {
        if (isNeedChangeSortingLayer)
        {
            foreach (var c in list_orderParams)
            {
                c.currentSprite.sortingLayerName = c.defaultSortingLayerName;
            }
        }
    }

    public void SetTemp__SortingLayer()
    {
        if (isNeedChangeSortingLayer)
        {
            foreach (var c in list_orderParams)
            {
                c.currentSprite.sortingLayerName = dragSortingLayerName;
            }
        }
    }

    /// <summary>
    /// Only the target and currentState change here; the visible size follows through Update when
    /// isNeedChangeSize is on. dropWrong shares the default target, so a wrong drop eases back to
    /// the starting scale.
    /// </summary>
    public void SetState(DragGame_Child_State _state)
    {
        switch (_state)
        {
            case DragGame_Child_State.defaultState:
                currentState = DragGame_Child_State.defaultState;
                size_CurrentTarget = size_Default;
                break;
            case DragGame_Child_State.dropCorrect:
                size_CurrentTarget = size_End;
                currentState = DragGame_Child_State.dropCorrect;
                break;
            case DragGame_Child_State.drag:
                size_CurrentTarget = size_Drag;
                currentState = DragGame_Child_State.drag;
                break;
            case DragGame_Child_State.dropWrong:
                size_CurrentTarget = size_Default;
                currentState = DragGame_Child_State.dropWrong;
                break;
            default:
                break;
        }
    }

    public void SetDefaultPosition()
    {
        defaultPosition = new Vector2(transform.position.x, transform.position.y);
    }

    public void SaveParent(Transform parent)
    {
        this.parent = parent;
    }

}
