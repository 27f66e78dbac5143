/*
 * Reports each key pressed this frame to the OnKeyPressed subscribers (ScreenShotTaker,
 * SwitchBackToScene). The first subscriber starts the listener, on an object kept across scenes.
 */
using System;
using UnityEngine;

public class KeyListener : MonoBehaviour
{
	private static KeyListener instance;
	private static Action<KeyCode> onKeyPressed;

	public static event Action<KeyCode> OnKeyPressed
	{
		add
		{
			if (instance == null)
			{
				instance = new GameObject("KeyListener").AddComponent<KeyListener>();
				DontDestroyOnLoad(instance.gameObject);
			}
			onKeyPressed += value;
		}
		remove
		{
			onKeyPressed -= value;
		}
	}

	private void Update()
	{
		if (onKeyPressed == null)
			return;
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
		{
			if (Input.GetKeyDown(key))
				onKeyPressed(key);
		}
	}
}
