/*
 * Drives the ticket-desk dog's talking state in the menu scene. On entry it plays one of two
 * ticket offers, chosen at random. Each update clears the talking flag once voice playback ends.
 * Each exit advances a sequence kept by the counter i and the flag isDogTalkAboutCounry: it opens
 * the little map, has Peppa name the payment type, and finally hides the characters and raises the
 * payment terminal. The statics crutch and crutchIndex outlive each instance, so a later dog skips
 * the ticket offer and can move straight to the ticket state. The PayTheFare listener is added on
 * the second enter and removed in OnDestroy.
 */
using FenveFen;
using System;
using System.Collections.Generic;
using TimeScaleHelper;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DogTalkIdleBehaviour : ADogBehaviour1
{
    /// <summary>
    /// Step counter shared by enter and exit. At 0 the first exit opens the map and sets it to 1.
    /// The next qualifying enter registers the payment listener and sets it to 2. The Peppa-talk
    /// exit then moves it to 3.
    /// </summary>
    int i = 0;

    /// <summary>
    /// Set when the payment listener is registered. The next menu exit consumes it to have Peppa
    /// speak, then flips it back to false.
    /// </summary>
    bool isDogTalkAboutCounry = false;

    private DogTalkController1 soundController;

    /// <summary>
    /// Static, so it persists across dog instances. While true, enters skip the random ticket
    /// offer, and an exit with crutchIndex at 1 sends the dog to the ticket-move state.
    /// </summary>
    public static bool crutch = false;

    /// <summary>
    /// Counts OnDestroy calls. On the second call both statics are reset, so between destructions
    /// it only holds 0 or 1.
    /// </summary>
    public static int crutchIndex = 0;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The sound controller is looked up only on the first entry and reused on every later
        // entry of this instance.
        if(isFirstEnterState)
        {
            soundController = animator.gameObject.GetComponent<DogTalkController1>();
        }
        StateEnterLogic(TextsController.NowDogCan__tProposeTicket, true);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        TimeScaleHadnler1 a = TimeScaleHadnler1.GetInstanse();

        // Talking ends only in the menu, after voice playback has stopped and while game time is
        // not paused. A pause therefore keeps the talking animation running.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && !SoundManager.Instanse.IsPlaying() && !a.IsGameTimeStoped())
        {
            animator.SetBool(TextsController.IsTalking, false);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // First exit only. It attaches the map click handler, simulates a click on it after 0.5 s,
        // and moves i to 1 for the next enter to check.
        if (i == 0)
        {
            GameObject mapObject = GameObject.Find(TextsController.map);
            mapObject.AddComponent<OnLittleMapClick>();
            Invoker.Instance.InVoke(TextsController.OnLittleMapClick__OnMouseUpAsButton, 0.5f);
            i++;
        }

        // With crutch set by an earlier dog and one instance already destroyed (crutchIndex 1),
        // this exit moves the dog on to its ticket state.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && crutch && crutchIndex == 1)
        {
            EventsManager.Instance.TriggerEvent(TextsController.DogChangeState, TextsController.DogTicketMoveState);
        }

        // Peppa names the chosen payment type, and the dog's next line is scheduled for the voice
        // clip's length plus 0.65 s. For example, a 2 s clip schedules it at 2.65 s, just after
        // Peppa finishes.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && isDogTalkAboutCounry)
        {
            LetPeppaTalk();
            isDogTalkAboutCounry = !isDogTalkAboutCounry;
            soundController.StartInvokePlaying(TextsController.TriggerAction, SoundManager.Instanse.VoicePlayer.clip.length + 0.65f);
            i++;
            // From now on, enters on this and later instances skip the ticket offer until
            // OnDestroy resets the static.
            crutch = true;
        }
        // values.isTiming is toggled by PayTheFare, so the exit after the fare request hides the
        // scene and shows the terminal.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && values.isTiming)
        {
            MenuPaymentInit(animator);
        }
    }

    /// <summary>
    /// Deactivates every character in PersContainer and the dog itself, then raises
    /// TerminalChangeStatus with true, leaving the payment terminal as the active element.
    /// </summary>
    private void MenuPaymentInit(Animator animator)
    {
        Dictionary<string, Character1> persCollection = PersContainer1.Instanse.PersCollection;

        foreach (KeyValuePair<string, Character1> entry in persCollection)
        {
            entry.Value.gameObject.SetActive(false);
        }
        animator.gameObject.SetActive(false);
        EventsManager.Instance.TriggerEvent(TextsController.TerminalChangeStatus, true);
    }

    protected override void StateEnterLogic(string nameOfEvent, bool state = false)
    {
        this.nameOfEvent = nameOfEvent;
        base.StateEnterLogic(nameOfEvent, state);
        // Range(0, 2) on ints excludes the upper bound, so index is 0 or 1 with equal odds.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && isCanPrepareToChooseCountry && !crutch)
        {
            int index = UnityEngine.Random.Range(0, 2);
            if (index == 0)
            {
                soundController.StartPlaying(TextsController.BuyTicketTo);
            }
            else
            {
                soundController.StartPlaying(TextsController.BuyTicketToSecond);
            }
        }
        // Runs only after the map step (i == 1) and once the base no longer allows country choice.
        // Moving i to 2 makes this register the listener a single time.
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && !isCanPrepareToChooseCountry && i == 1)
        {
            EventsManager.Instance.StartListening(TextsController.PayTheFare, PayTheFare);
            isDogTalkAboutCounry = true;
            i++;
        }
    }

    private void LetPeppaTalk()
    {
        if (TypeOfPaimentContainer.IsMoneyChosen())
        {
            SoundManager.Instanse.Play(TextsController.WePayCash);
        }
        else
        {
            SoundManager.Instanse.Play(TextsController.WePayCreditCard);
        }

        EventsManager.Instance.TriggerEvent(TextsController.PeppaChangeState, TextsController.IdleTalkState);
    }

    /// <summary>
    /// Cash plays the pay-all-cash line through the dog's controller, while card plays the PIN
    /// prompt directly through SoundManager. Either way TimingChange is called, and the next exit
    /// reads the result via isTiming.
    /// </summary>
    private void PayTheFare()
    {
        if (TypeOfPaimentContainer.IsMoneyChosen())
        {
            soundController.StartPlaying(TextsController.PayAllCash);
        }
        else
        {
            SoundManager.Instanse.Play(TextsController.EnterPinCode);
        }

        values.TimingChange();
    }

    protected override void OnDestroy()
    {
        // Each destruction advances the index. The second one resets both statics, and while the
        // index is 1 the next dog's exit goes to the ticket-move state.
        crutchIndex++;
        if (crutchIndex == 2)
        {
            crutch = false;
            crutchIndex = 0;
        }

        base.OnDestroy();

        // Removes the listener added in StateEnterLogic so that a destroyed behaviour no longer
        // receives PayTheFare.
        EventsManager.Instance.StopListening(TextsController.PayTheFare, PayTheFare);
    }
}
