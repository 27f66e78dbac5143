/*
 * States of a drag game piece: default, dragging, and a correct or wrong drop.
 */
using UnityEngine;

public enum DragGame_Child_State
{
    defaultState,
    dropCorrect,
    drag,
    dropWrong
}
