/*
 * Moves the selection toward items when the player stays idle. It keeps a current container index
 * and learns through events which containers hold active items. A timer coroutine clicks the left
 * or right button once 15 seconds pass with nothing active at the current index. A repeating
 * invoke raises the scale-shake event every 5 seconds. Every handler is subscribed by string name
 * in Awake and removed under the same names in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets._Scripts.All;

public class TwoPlusArrowController1 : MonoBehaviour
{
    /// <summary>
    /// Seconds without an active item at the current container before a button is clicked.
    /// </summary>
    private const float timeToKinderCanBeNotActive = 15;
    [SerializeField] private Button left;
    [SerializeField] private Button right;
    /// <summary>
    /// Scratch list of active container indexes, filled and cleared within each LogicOfDerection
    /// call.
    /// </summary>
    private List<int> indexes;
    private BinaryTree1 tree;
    private bool isLeftDirection;
    private bool isInvoked;
    private bool isHasElementInContainer;
    private int index;

    [SerializeField] private IsActiveItemInside[] container;

    private float timer;

    private void Awake()
    {
        indexes = new List<int>();
        Subscribe();
        ResetInfoAboutActiveItemsInContainers();
        // Start in the middle: 5 containers give index 2, and 4 containers also give index 2.
        index = container.Length / 2;
    }

    private void Start()
    {
        isLeftDirection = true;
    }

    private void Subscribe()
    {
        EventsManager1 eventManager = EventsManager1.Instance;
        eventManager.StartListening(
            "TwoPlusArrowController->ResetInfoAboutActiveItemsInContainers",
            ResetInfoAboutActiveItemsInContainers);
        eventManager.StartListening("TwoPlusArrowController->MarkContainerAsActive", MarkContainerAsActive);
        eventManager.StartListening("TwoPlusArrowController->MoveRight", MoveRight);
        eventManager.StartListening("TwoPlusArrowController->MoveLeft", MoveLeft);
        eventManager.StartListening("TwoPlusArrowController->MoveRightDirection", MoveRightDirection);
        eventManager.StartListening("TwoPlusArrowController->MoveLeftDirection", MoveLeftDirection);
        eventManager.StartListening("TwoPlusArrowController->SetTimerToZero", SetTimerToZero);
        eventManager.StartListening("TwoPlusArrowController->StartTimerCarutine",
            StartTimerCarutine);
        eventManager.StartListening("TwoPlusArrowController->StartInvoke", StartInvoke);
        eventManager.StartListening("TwoPlusArrowController->StopInvoke", StopInvoke);
        eventManager.StartListening("TwoPlusArrowController->RemoveFromContainerId", RemoveFromContainerId);
        eventManager.StartListening("TwoPlusArrowController->StopCarutines", StopCarutines);
    }

    private void StartTimerCarutine()
    {
        StartCoroutine(Timer());
    }

    private IEnumerator Timer()
    {
        // Each call restarts the count; several StartTimerCarutine calls run several loops until
        // StopCarutines stops them all.
        timer = 0;
        isInvoked = false;
        isHasElementInContainer = true;
        while (true)
        {
            timer += Time.deltaTime;

            if (!container[index].IsHaveActiveItem)
            {
                // The timer is not reset after a click. After each 1-second wait another click
                // follows, until the current container holds an active item or SetTimerToZero
                // fires.
                if (timer >= timeToKinderCanBeNotActive)
                {
                    LogicOfDerection();
                    if (isLeftDirection)
                    {
                        left.Click();
                        yield return new WaitForSeconds(1);
                    }
                    else
                    {
                        right.Click();
                        yield return new WaitForSeconds(1);
                    }
                }
            }
            else
            {
                SetTimerToZero();
            }
            yield return null;
        }
    }

    private void StartInvoke()
    {
        // Called by name: the first StartScaler runs after 1 second, then every 5 seconds until
        // StopInvoke cancels it.
        InvokeRepeating("StartScaler", 1.0f, 5);
    }

    private void StopCarutines()
    {
        StopAllCoroutines();
    }

    private void StartScaler()
    {
        EventsManager1.Instance.TriggerEvent("TwoPlusScaleCurrentItemController->StartScale");
    }

    private void StopInvoke()
    {
        CancelInvoke();
        tree?.ClearTree();
    }

    private void MarkContainerAsActive(int id)
    {
        // Five ids per container: ids 0-4 go to container 0 and 5-9 to container 1, so id 12 marks
        // container 2. An id of 5 times the container count or more is out of range.
        int containerIndex = id / 5;
        container[containerIndex].AddId(id);
        container[containerIndex].IsHaveActiveItem = true;
    }

    private void RemoveFromContainerId(int id)
    {
        int containerIndex = id / 5;
        container[containerIndex].RemoveId(id);
        container[containerIndex].CheckIsHaveActiveItem();
    }

    private void ResetInfoAboutActiveItemsInContainers()
    {
        foreach (var containerItem in container)
        {
            containerItem.IsHaveActiveItem = false;
        }
    }


    private void MoveRight()
    {
        // Keeps the index between 0 and the last container.
        if (index < container.Length - 1)
        {
            index++;
        }
    }

    private void MoveLeft()
    {
        if (index > 0)
        {
            index--;
        }
    }

    private void MoveRightDirection()
    {
        isLeftDirection = false;
    }

    private void MoveLeftDirection()
    {
        isLeftDirection = true;
    }

    private void SetTimerToZero()
    {
        timer = 0;
    }

    /// <summary>
    /// Picks the direction from which containers hold active items. With two, both go into the
    /// tree, and a GetDirection result of 0 or 1 means left, anything else right. With one, go left
    /// if it lies below the current index: at index 3 with container 1 active, left; at index 0,
    /// right. With none, or three or more, the direction stays as it was.
    /// </summary>
    private void LogicOfDerection()
    {
        for (int i = 0; i < container.Length; i++)
        {
            if (container[i].IsHaveActiveItem)
            {
                indexes.Add(i);
            }
        }
        if (indexes.Count == 2)
        {
            isHasElementInContainer = true;
            if (tree == null)
            {
                tree = new BinaryTree1(index);
            }

            for (int i = 0; i < indexes.Count; i++)
            {
                tree.AddNode(ref tree.tree, indexes[i]);
            }

            int direction = tree.GetDirection();
            if (direction == 1 || direction == 0)
            {
                isLeftDirection = true;
            }
            else
            {
                isLeftDirection = false;
            }
        }
        else if (indexes.Count == 1)
        {
            isHasElementInContainer = true;
            if (index > indexes[0])
            {
                isLeftDirection = true;
            }
            else
            {
                isLeftDirection = false;
            }
        }
        else if (indexes.Count == 0)
        {
            isHasElementInContainer = false;
        }
        indexes.Clear();
    }

    private void OnDestroy()
    {
        // Unsubscribes with the same names and handlers as Subscribe, so the event manager stops
        // calling a destroyed object.
        EventsManager1 eventManager = EventsManager1.Instance;
        eventManager.StopListening(
            "TwoPlusArrowController->ResetInfoAboutActiveItemsInContainers",
            ResetInfoAboutActiveItemsInContainers);
        eventManager.StopListening("TwoPlusArrowController->MarkContainerAsActive", MarkContainerAsActive);
        eventManager.StopListening("TwoPlusArrowController->MoveRight", MoveRight);
        eventManager.StopListening("TwoPlusArrowController->MoveLeft", MoveLeft);
        eventManager.StopListening("TwoPlusArrowController->MoveRightDirection", MoveRightDirection);
        eventManager.StopListening("TwoPlusArrowController->MoveLeftDirection", MoveLeftDirection);
        eventManager.StopListening("TwoPlusArrowController->SetTimerToZero", SetTimerToZero);
        eventManager.StopListening("TwoPlusArrowController->StartTimerCarutine",
            StartTimerCarutine);
        eventManager.StopListening("TwoPlusArrowController->StartInvoke", StartInvoke);
        eventManager.StopListening("TwoPlusArrowController->StopInvoke", StopInvoke);
        eventManager.StopListening("TwoPlusArrowController->RemoveFromContainerId", RemoveFromContainerId);
        eventManager.StopListening("TwoPlusArrowController->StopCarutines", StopCarutines);

    }
}
