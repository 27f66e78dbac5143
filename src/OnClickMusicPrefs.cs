/*
 * Music preference button: a click goes through ClickOnMusic to the MusicSettingsLogic built in
 * Awake around the inherited image, then plays the inherited press animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SoundAndMuteLogic;

public class OnClickMusicPrefs : AOnClickPreferense1, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler {
	
	private ISoundsSettingsLogic1 soundsSettingsLogic;

	protected override void Awake () {
		base.Awake();
		soundsSettingsLogic = new MusicSettingsLogic1(image);
	}
	public void OnPointerClick(PointerEventData eventData) {
        ClickOnMusic();
    }

	public void ClickOnMusic() {
		soundsSettingsLogic.ClickOnSoundButton();
		AnimatePressed();
    }

}
