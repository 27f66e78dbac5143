/*
 * Exit menu: Exit quits, and BackToGame tweens the button panel back to its Awake position over
 * 0.5 seconds, clearing OnClickExit.isClicked when the tween completes.
 */
using DG.Tweening;
using UnityEngine;

public class OnMenuExitButtonClick : MonoBehaviour {
	const float timeToMakeTweenWithPanel = 0.5f;
	[SerializeField]
	private RectTransform panelWithButtons;
	[SerializeField]
	private OnClickExit onClickExit;
	private Vector3 targetPosition;
	private Vector3 startPosition;
	
	void Awake() {
		targetPosition = new Vector3(1.75f,-240.1f,0f);
		startPosition = panelWithButtons.anchoredPosition;
	}

	public void Exit() {
		Application.Quit();
	}

	public void BackToGame() {
		panelWithButtons.DOAnchorPos(startPosition,timeToMakeTweenWithPanel).OnComplete(() => SetisClickedFalse());
	}

	void SetisClickedFalse() {
		onClickExit.isClicked = false;
	}
}
