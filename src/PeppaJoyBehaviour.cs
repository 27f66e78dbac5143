/*
 * Manages Peppa's joy state in the luggage scene (Game1Remade). While in the joy state, updates
 * add up time and send the animator to idle after one second. Exiting resets that timer, then
 * either sets up the next round or loads the next level. Round setup is a fixed chain of events
 * that resets the belt, settings, task, bag display and drop slots, and the two-plus path also
 * rebuilds its tappable list. ControllerOfSounds.counter, kept elsewhere, decides between another
 * round and the next level.
 */
using Assets.Game._Airport_New.Scripts.Telvivik;
using FenveFen;
using TimeScaleHelper;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PeppaJoyBehaviour : APeppaBehaviour
{
    /// <summary>
    /// Rounds per level: while ControllerOfSounds.counter is below 3 another round is set up, and
    /// at 3 or more the next level loads.
    /// </summary>
    const int maxGameInGame1Level = 3;

    /// <summary>
    /// Toggled rather than assigned: the update sets it when ToIdle is raised and the exit flips it
    /// back, so a visit lasting past one second leaves it false for the next.
    /// </summary>
    bool isChangeState = false;
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
        {
            LogicOfGameOneAndGameTwoUpdate(animator, stateInfo);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
        {
            // Resetting the timer lets the next joy visit count its one second from zero.
            values.timer = 0f;
            isChangeState = !isChangeState;
            if (!ChosenCountryAndGameModeContainer1.IsTwoPlusChosen)
            {
                EventsFivePlusCalling();
            }
            else
            {
                EventsTwoPlusCalling(); 
            }
        }
    }

    private void LogicOfGameOneAndGameTwoUpdate(Animator animator, AnimatorStateInfo stateInfo)
    {
        if (stateInfo.IsName(TextsController.joy) && SceneLoader.Instance.GetCurrentScene() == Scenes.Game1Remade)
        {
            values.timer += Time.deltaTime;
            // For example, at 60 fps deltaTime is about 0.0167, so roughly 60 frames pass before
            // the timer reaches 1 and ToIdle is set.
            if (values.timer >= 1f && !isChangeState)
            {
                isChangeState = !isChangeState;
                animator.SetBool(TextsController.ToIdle, true);
            }
        }
    }

    private void EventsFivePlusCalling()
    {
        EventsManager eventsManager = EventsManager.Instance;
        // For example, counter 2 sets up another round, while counter 3 loads the next level
        // instead.
        if (ControllerOfSounds.counter < maxGameInGame1Level)
        {
            
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeTapePositionToStart);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeGameSettings);
            eventsManager.TriggerEvent(TextsController.SetActiveTask);
            LuggageCompartmentMain.Instance.CallAdvertOfBagsCoroutine(eventsManager);
            eventsManager.TriggerEvent(TextsController.ShowBagToCollectHandler__SetCollorToShownBags);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeIsTapeMoving);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__SetCollierStateToTrue);
            eventsManager.TriggerEvent(TextsController.DropBagSlot__ChangeisTrackMovingToFalse);
            eventsManager.TriggerEvent(TextsController.DropBagSlot__ChangeIsCanSpeakNowWeCheckToTrue);
        }
        else
        {
            eventsManager.TriggerEvent(TextsController.LoadNextLevel);
        }
    }

    private void EventsTwoPlusCalling()
    {
        EventsManager eventsManager = EventsManager.Instance;
        if (ControllerOfSounds.counter < maxGameInGame1Level)
        {
            
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeTapePositionToStart);
            // The two-plus path differs only by clearing its list right after the belt reset and
            // adding tappable components after the settings change. The rest of the order matches
            // the five-plus path.
            eventsManager.TriggerEvent(TextsController.TwoPlusStartLogic__ClearList);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeGameSettings);
            eventsManager.TriggerEvent(TextsController.TwoPlusStartLogic__LogicOfAddingTapableComponents);
            eventsManager.TriggerEvent(TextsController.SetActiveTask);
            LuggageCompartmentMain.Instance.CallAdvertOfBagsCoroutine(eventsManager);
            eventsManager.TriggerEvent(TextsController.ShowBagToCollectHandler__SetCollorToShownBags);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__ChangeIsTapeMoving);
            eventsManager.TriggerEvent(TextsController.AButtonLogicController__SetCollierStateToTrue);
            eventsManager.TriggerEvent(TextsController.DropBagSlot__ChangeisTrackMovingToFalse);
            eventsManager.TriggerEvent(TextsController.DropBagSlot__ChangeIsCanSpeakNowWeCheckToTrue);
        }
        else
        {
            eventsManager.TriggerEvent(TextsController.LoadNextLevel);
        }
    }
}
