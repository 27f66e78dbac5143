/*
 * Language icon: Awake shows its checkmark only when its language is the saved one. A click saves
 * the language as an int, clears the other checkmarks, switches SoundManager's language and shows
 * this icon's mark.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnClickLanguageIcon : MonoBehaviour, IPointerClickHandler {
	const int minValueOfLanguageIndex = 0;
	const int maxValueOfLanguageIndex = 3;
	[SerializeField]
	private Languages.Language language;
	[SerializeField]
	private Image image;
	private PlayerSettings playerSettings;
	[SerializeField]
	private int index;
	[SerializeField]
	private CheckmarkContainer checkmarkContainer;

	void Awake() {
		playerSettings = PlayerSettings.Instance;
		if(language == playerSettings.GetLanguage()) {
			image.enabled = true;
		} else {
			image.enabled = false;
		}
	}

	public void OnPointerClick(PointerEventData eventData) {	
		playerSettings.SetLanguage((int)language);
		// index must equal this icon's position in the container's images array, or another icon's
		// mark stays visible.
		checkmarkContainer.
				HideCheckmarks(index);
		SoundManager.Instanse.ChangeLanguage(language);
		image.enabled = true;
	}
}
