/*
 * Disposable button-logic contract that holds a bag slot, with pointer handlers, start-position
 * setters for the tape and the bag container, and a move-to-end toggle.
 */
using System;
using UnityEngine;

public interface IButtonLogicController1 : IDisposable
{
    DropBagSlot bagContainer { get; set; }


    void OnPointerEnter();
    void OnPointerExit();
    void OnPointerClick();

    void SetStartPosotionOfTape(GameObject tape);
    void SetStartPosotionOfBagContainer(GameObject bagContainer);

    void ChangeIsMoveToTheEnd();
}
