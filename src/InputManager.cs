/*
 * The player's touch for the scratch-off scene: Process reads the pointer once a frame and keeps
 * it as a world point under the main camera, which GetTouchPosition returns. Init takes the
 * scene's main camera.
 */
using UnityEngine;

public class InputManager
{
	private static InputManager instance;

	private Camera camera;
	private Vector2 touchPosition;

	public static InputManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new InputManager();
			}
			return instance;
		}
	}

	public void Init()
	{
		camera = Camera.main;
	}

	public void Process()
	{
		if (camera == null)
			camera = Camera.main;
		touchPosition = camera.ScreenToWorldPoint(Input.mousePosition);
	}

	public Vector2 GetTouchPosition()
	{
		return touchPosition;
	}
}
