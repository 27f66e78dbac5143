/*
 * Toggles sound and music from the UI: each click flips a flag cached from PlayerSettings in
 * Awake, saves the new state and passes it to SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSettingsController : MonoBehaviour {

	private PlayerSettings playerSetting;
	[SerializeField]
	private Toggle sound;
	[SerializeField]
	private Toggle music;

	private bool isSoundPlay;
	private bool isMusicPlay;

	void Awake() {
		playerSetting = PlayerSettings.Instance;
		isSoundPlay = playerSetting.IsSoundPlay();
		isMusicPlay = playerSetting.IsMusicPlay();
	}

	public void ClickOnSound(){
		// The flag is flipped before the branch, so false here means this click muted sound.
		isSoundPlay = !isSoundPlay;
		if(!isSoundPlay) {
			playerSetting.MuteSound();
		} else {
			playerSetting.LetSoundsPlay();
		}
		SoundManager.Instanse.SoundSwithc(isSoundPlay);
	}

	public void ClickOnMusic(){
		isMusicPlay = !isMusicPlay;
		if(!isMusicPlay) {
			playerSetting.MuteMusic();
		} else {
			playerSetting.LetMusicPlay();
		}
		SoundManager.Instanse.MusicSwithc(isMusicPlay);
	}
}
