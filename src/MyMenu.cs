/*
 * Shows, hides and reports a menu by activating its GameObject, logging its name on show and hide;
 * Instance holds the last menu to wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyMenu : MonoBehaviour {

	static public MyMenu Instance;

	private void Awake()
	{
		Instance = this;
	}

	public void Show(float time = 0)
	{
		print(gameObject.name + "  show");
		gameObject.SetActive(true);
	}

	public void Hide(float time = 0)
	{
		print(gameObject.name + "  hide");
		gameObject.SetActive(false);
	}

	public bool isMyActive()
	{
		return gameObject.activeSelf;
	}

	public void SetMyActive(bool value)
	{
		this.gameObject.SetActive(value);
	}
}
