/*
 * Drives the dog's idle Animator state per scene. In the menu it subscribes to
 * NowDogCanProposeTicket on entry and, while that event has toggled the flag on and the little map
 * exists but is not clicked, counts eight seconds before setting IsTalking so the dog speaks
 * again. In the X-ray scene it clears IsTalking once no voice is playing and game time runs, and
 * on its first exit there asks the registered track controller to move the track toward the X-ray
 * screen.
 */
using UnityEngine;
using System;
using FenveFen;
using TimeScaleHelper;
using ServiceLocator;

public class DogIdleBehaviour1 : ADogBehaviour1 {

    private bool isFirstExitFromState = true;
    private int counter = 0;

	public DogIdleBehaviour1()
	{
	}

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {   
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu)
        {
            nameOfEvent = "NowDogCanProposeTicket";
            StateEnterLogic(nameOfEvent);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        TimeScaleHadnler1 TMH = TimeScaleHadnler1.GetInstanse();
        if (SceneLoader.Instance.GetCurrentScene() == Scenes.Menu && 
            isCanPrepareToChooseCountry && OnLittleMapClick.Instanse && !OnLittleMapClick.Instanse.IsClicked)
        {
            Timer(animator);
        }

        if (SceneLoader.Instance.GetCurrentScene() == Scenes.XRay) 
        {
            if(!SoundManager1.Instanse.IsPlaying() && !TMH.IsGameTimeStoped())
            {
                animator.SetBool("IsTalking", false);
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (isFirstExitFromState && SceneLoader.Instance.GetCurrentScene() == Scenes.XRay)
        {
            isFirstExitFromState = !isFirstExitFromState;
            Services1.Instanсe.Get<XRay.TrackController1>().MoveOfTrack(AirportEnums.Distance.TrackMovePointsEnums.TrackMovePointsEnums1.GoToXRayScreen);
        }
        counter++;
    }

    private void Timer(Animator animator)
    {
        // Example: at 60 frames per second deltaTime is about 0.0167, so roughly 480 frames pass
        // before the timer resets to zero and IsTalking is set.
        if (values.timer < 8f)
            values.timer += Time.deltaTime;
        else
        {
            values.timer = 0f;
            animator.SetBool("IsTalking", true);
        }
    }

    /// <summary>
    /// Determines if the is incorrect correct sound.
    /// </summary>
    /// <returns><c>true</c> if this instance is incorrect correct sound; otherwise, <c>false</c>.</returns>
    private bool IsIncorrectCorrectSound()
    {
        return SoundManager1.Instanse.VoicePlayer.clip.name.Contains("Try once");
    }
}
