/*
 * State hooks for entering, exiting and updating a state.
 */
using UnityEngine;

public interface IStrategy1
{
    void OnStateEnter();
    void OnStateExit();
    void OnStateUpdate();
}
