/*
 * A wrong-choice bag that answers a tap with the try-again voice and Peppa's talking state, unless
 * a clip whose name contains "Try once" is already playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapableWrongBag : AGameItem, IEventSystemHandler, IPointerDownHandler
{
    /// <summary>
    /// The empty override skips the base Awake, so the start position, parent and sprite fields
    /// stay unset.
    /// </summary>
    protected override void Awake()
    {
        // We don't need this
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(SoundManager.Instanse.IsPlaying() && SoundManager.Instanse.VoicePlayer.clip.name.Contains("Try once"))
        {
            return;
        }
        EventsManager.Instance.TriggerEvent("ControllerOfSounds->ChangeIsPlayerStartToDrag");
        EventsManager.Instance.TriggerEvent("PeppaChangeState", "IdleTalkState");
        SoundManager.Instanse.Play("TryOnceMore");
    }

    public override void LogicOfBagItemGoOutFromSlot()
    {
        // We don't need this
    }
}
