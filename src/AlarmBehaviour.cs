/*
 * Replays the "serena" FX sound each 1.7-second cycle of an animator state at 0.4 sound volume,
 * restoring 1.0 on exit.
 */
using UnityEngine;

public class AlarmBehaviour : StateMachineBehaviour {

    private bool _play;
    private float _time;

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // Zero only on the first update and after each wrap below, so the sound plays once per
        // cycle.
        if (_time <= 0f) {
            _play = true;
        }
        if (_play) {
            _play = false;
            AudioController.PlaySound("serena", AudioController.StreamGroup.FX, 1.0f, false, 1.0f);
            AudioController.SetSoundsVolume(0.4f);
        }
        _time += Time.deltaTime;
        if (_time >= 1.7f) {
            _time = 0.0f;
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        AudioController.SetSoundsVolume(1.0f);
    }
}
