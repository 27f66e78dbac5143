/*
 * Starts the GameBackground music track through AudioController when the scene starts.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	private string BackMusic = "GameBackground";

	private void Start()
	{
		AudioController.PlayMusic(BackMusic);
	}

	private void Update()
	{
	}
}
