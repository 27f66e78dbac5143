/*
 * Shakes the scale of selected items. Event handlers add and remove item numbers, and each
 * StartScale event runs a DOTween scale shake on the matching entry of listOfItems.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Assets._Scripts.Game.G1ChooseBag;

public class TwoPlusScaleCurrentItemController1 : MonoBehaviour
{
    [SerializeField] private List<Assets._Scripts.Game.G1ChooseBag.Item1> listOfItems;
    private List<int> itemNumbers;

    private void Awake()
    {
        itemNumbers = new List<int>();
        Subscribe();
    }

    private void Subscribe()
    {
        EventsManager1 eventManager = EventsManager1.Instance;
        eventManager.StartListening("TwoPlusScaleCurrentItemController->SetNumberOfActiveItem", SetNumberOfActiveItem);
        eventManager.StartListening("TwoPlusScaleCurrentItemController->StartScale", StartScale);
        eventManager.StartListening("TwoPlusScaleCurrentItemController->RemoveFromList", RemoveFromList);
    }

    private void SetNumberOfActiveItem(int number)
    {
        // Duplicates are kept and Remove drops only the first match, so a number added twice keeps
        // shaking until removed twice.
        itemNumbers.Add(number);
    }

    private void RemoveFromList(int number)
    {
        itemNumbers.Remove(number);
    }

    private void StartScale()
    {
        foreach(var number in itemNumbers)
        {
            // A 0.5-second shake in x and y; timeScale 0.2 plays it at a fifth of normal speed, so
            // it lasts about 2.5 seconds. A number past the end of listOfItems throws.
            listOfItems[number].transform.DOShakeScale(0.5f, new Vector3(0.5f, 0.5f, 0), 10, 90).SetLoops(1).timeScale = 0.2f;
        }
    }

    private void OnDestroy()
    {
        EventsManager1 eventManager = EventsManager1.Instance;
        eventManager.StopListening("TwoPlusScaleCurrentItemController->SetNumberOfActiveItem", SetNumberOfActiveItem);
        eventManager.StopListening("TwoPlusScaleCurrentItemController->StartScale", StartScale);
        eventManager.StopListening("TwoPlusScaleCurrentItemController->RemoveFromList", RemoveFromList);
    }
}
