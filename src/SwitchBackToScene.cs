/*
 * Returns to the inspector-set target_scene when KeyListener reports Escape while this component
 * is enabled. The switch is dropped if a transition is already running.
 */
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchBackToScene : MonoBehaviour {

	public Scenes target_scene;

	private void OnEnable()
	{
		KeyListener.OnKeyPressed += ProcessKey;
	}


	private void OnDisable()
	{
		KeyListener.OnKeyPressed -= ProcessKey;
	}

	public void ProcessKey(KeyCode key)
	{
		bool show_popup = true; // функция проверки 

		if (key == KeyCode.Escape && show_popup)
			Action();
	}

	public void Action()
	{
		SceneLoader.Instance.SwitchToScene(target_scene);
	}



}
