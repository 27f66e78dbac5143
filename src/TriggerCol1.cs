/*
 * On each 2D trigger entry, asks the character named by the first child to change state through
 * EventsManager1. The first entry sends MoveUpstairsState and raises counter from 0 to 1, and each
 * later entry sends MoveState. George, Peppa, HippoMama and HippoPapa use GeorgeChangeState,
 * PeppaChangeState, MamaChangeState and PapaChangeState. Any other name sends nothing and leaves
 * counter at 0.
 */
using DG.Tweening;
using UnityEngine;


public class TriggerCol1 : MonoBehaviour
{
    #region Private Properties

    private const int fistCollider = 0;
    private const int secondCollider = 1;
    private int counter;
    private string nameOfCharacter;

    #endregion

    #region Protected Methods

    private void Awake()
    {
        // The first child's GameObject name decides which of the four character events is raised.
        nameOfCharacter = transform.gameObject.transform.GetChild(0).name;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // The colliding object is not inspected, so any trigger entry counts.
        LogicOfCheck();
    }


    private void LogicOfCheck()
    {
        // Running the after-upstairs check first matters. On the first entry counter is still 0,
        // so it sends nothing, and only then does the upstairs check raise counter to 1. In the
        // reverse order, the first entry would send MoveUpstairsState and MoveState together.
        LogicOfMoveAfterUpstairs();

        LogicOfMoveUpstairs();
    }

    private void LogicOfMoveUpstairs()
    {
        if (nameOfCharacter == "George" && counter == 0)
        {
            EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "MoveUpstairsState");
            counter++;
        }

        if (nameOfCharacter == "Peppa" && counter == 0)
        {
            EventsManager1.Instance.TriggerEvent("PeppaChangeState", "MoveUpstairsState");
            counter++;
        }

        if (nameOfCharacter == "HippoMama" && counter == 0)
        {
            EventsManager1.Instance.TriggerEvent("MamaChangeState", "MoveUpstairsState");
            counter++;
        }

        if (nameOfCharacter == "HippoPapa" && counter == 0)
        {
            EventsManager1.Instance.TriggerEvent("PapaChangeState", "MoveUpstairsState");
            counter++;
        }
    }

    private void LogicOfMoveAfterUpstairs()
    {
        if (nameOfCharacter == "George" && counter == 1)
        {
            EventsManager1.Instance.TriggerEvent("GeorgeChangeState", "MoveState");
        }

        if (nameOfCharacter == "Peppa" && counter == 1)
        {
            EventsManager1.Instance.TriggerEvent("PeppaChangeState", "MoveState");
        }

        if (nameOfCharacter == "HippoMama" && counter == 1)
        {
            EventsManager1.Instance.TriggerEvent("MamaChangeState", "MoveState");
        }

        if (nameOfCharacter == "HippoPapa" && counter == 1)
        {
            EventsManager1.Instance.TriggerEvent("PapaChangeState", "MoveState");
        }
    }
    #endregion
}
