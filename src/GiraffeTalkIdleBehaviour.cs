/*
 * Runs the giraffe's talking state. On first entry it takes the panel left in ServiceContainer,
 * the canvas raycaster and the voice player. Each update ends the talking animation once that
 * voice stops, unless game time is paused. The first exit switches the game type and may start the
 * timer. Every exit then re-enables input and the game panel only while the loaded voice clip's
 * name contains TextsController.gf__2.
 */
using FenveFen;
using System;
using TimeScaleHelper;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GiraffeTalkIdleBehaviour : StateMachineBehaviour
{
    private AudioSource player = null;

    protected GraphicRaycaster raycaster = null;

    protected GameObject currentPanel = null;

    bool fistInit = false;

    bool isFirstOnExitEnter = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!fistInit)
        {
            // The shared slot is cleared after reading, so only the first giraffe instance to
            // enter receives the panel.
            currentPanel = ServiceContainer1.Ob_ject;
            ServiceContainer1.Ob_ject = null;
            fistInit = !fistInit;
            raycaster = GameObject.FindGameObjectWithTag("Canvas_").GetComponent<GraphicRaycaster>();
            player = SoundManager.Instanse.VoicePlayer;
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        TimeScaleHadnler1 scaleHadnler = TimeScaleHadnler1.GetInstanse();

        // The player was cached on first entry, which Unity always runs before this state's first
        // update.
        if (!player.isPlaying && !scaleHadnler.IsGameTimeStoped())
        {
            animator.SetBool(TextsController.IsTalking, false);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The game-type switch, and in two-plus mode the first timer start, happen on the first
        // exit only.
        if (!isFirstOnExitEnter)
        {
            isFirstOnExitEnter = !isFirstOnExitEnter;

            EventsManager.Instance.TriggerEvent(TextsController.SwitchOfGameType, true);
            if (ChosenCountryAndGameModeContainer1.IsTwoPlusChosen)
            {
                EventsManager.Instance.TriggerEvent(TextsController.StartTimer);
            }
        }

        LogicOfActivationRaycaster();
        LogicOfActivationAndSendMessages(); 
    }

    private void LogicOfActivationRaycaster()
    {
        if (IsCanActivateGamePanel())
        {
            raycaster.enabled = true;
        }
    }

    private void LogicOfActivationAndSendMessages()
    {
        if (currentPanel != null && isFirstOnExitEnter)
        {
            if (currentPanel.name != TextsController.StampPasportFivePlus || currentPanel.name != TextsController.StampPasportTwoPlus)
            {
                if (IsCanActivateGamePanel())
                {
                    currentPanel.SetActive(true);
                }
            }
        }
        // For the two stamping panels in two-plus mode, the timer is started again on any exit
        // where the gf__2 voice clip is loaded.
        if (currentPanel != null && isFirstOnExitEnter)
        {
            if (currentPanel.name == TextsController.StampPasportFivePlus || currentPanel.name == TextsController.StampPasportTwoPlus)
            {
                if (ChosenCountryAndGameModeContainer1.IsTwoPlusChosen && IsCanActivateGamePanel())
                {
                    EventsManager.Instance.TriggerEvent(TextsController.StartTimer);
                }
            }
        }
    }

    /// <summary>
    /// Returns false until a voice clip is loaded. After that it is true only when the clip name
    /// contains TextsController.gf__2, and this gates both the raycaster and the panel.
    /// </summary>
    private bool IsCanActivateGamePanel()
    {
        if (player == null)
        {
            return false;
        }
        if (player.clip == null)
        {
            return false;
        }
        return player.clip.name.Contains(TextsController.gf__2);
    }
}
