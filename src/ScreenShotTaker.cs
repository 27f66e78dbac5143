/*
 * Saves a screenshot when KeyListener reports F12, named by the current hour, minute and second,
 * so two shots in the same second share a name. ScreenshotSize is passed as the supersampling
 * factor.
 */
using UnityEngine;

public class ScreenShotTaker : MonoBehaviour {
	public const KeyCode CaptureButton = KeyCode.F12;

	[Header("Use F12 to save screenshot in Assets folder")]
	public int ScreenshotSize = 1;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	void Start () {}

	void OnEnable()
	{
		KeyListener.OnKeyPressed += TakeScreenShot;
	}

	void OnDisable()
	{
		KeyListener.OnKeyPressed -= TakeScreenShot;
	}

	public void TakeScreenShot(KeyCode key)
	{
		if (key == CaptureButton)
		{
			print("Screenshot taken");
			Application.CaptureScreenshot("Screenshot_" + System.DateTime.Now.Hour + "-" + System.DateTime.Now.Minute + "-" + System.DateTime.Now.Second + ".png", ScreenshotSize);
		}
	}
}
