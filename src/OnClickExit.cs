/*
 * Quits the application from the exit button. isClicked is shared: OnMenuExitButtonClick resets it
 * after sliding the button panel home. Application.Quit has no effect in the editor.
 */
using DG.Tweening;
using UnityEngine;

public class OnClickExit : MonoBehaviour {
	const float timeToMakeTweenWithPanel = 0.5f;
	[SerializeField]
	private RectTransform panelWithButtons;
	private Vector3 targetPosition;
	private Vector3 startPosition;
	public bool isClicked;

	void Awake() {
		isClicked = false;
		targetPosition = new Vector3(1.75f,-240.1f,0f);
		startPosition = panelWithButtons.anchoredPosition;
	}

	public void OnClickExitButton() {
		Application.Quit();
	}

	void MovePanelDown() {
		panelWithButtons.DOAnchorPos(targetPosition,timeToMakeTweenWithPanel);
	}
}
