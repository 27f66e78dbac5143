/*
 * Sound preference button built like the music one: a click runs the SoundsSettingsLogic created
 * in Awake after base Awake, then plays the press animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SoundAndMuteLogic;

public class OnClickSoundPrefs : AOnClickPreferense1, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler {

	private ISoundsSettingsLogic1 soundsSettingsLogic;
    protected override void Awake() {
        base.Awake();
        soundsSettingsLogic = new SoundsSettingsLogic1(image);
    }
	public void OnPointerClick(PointerEventData eventData) {
        ClickOnSound();
    }

    public void ClickOnSound() {
		soundsSettingsLogic.ClickOnSoundButton();
        AnimatePressed();    
    }
}
