/*
 * Raises a named event of EventsManager with a string argument after a delay. The one instance
 * lives on an object of its own, made on first use in the current scene.
 */
using System.Collections;
using UnityEngine;

public class Invoker1 : MonoBehaviour
{
	private static Invoker1 instance;

	public static Invoker1 Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("Invoker1").AddComponent<Invoker1>();
			}
			return instance;
		}
	}

	public void InVoke(string nameOfEvent, string arg, float time)
	{
		StartCoroutine(InVokeAfter(nameOfEvent, arg, time));
	}

	private IEnumerator InVokeAfter(string nameOfEvent, string arg, float time)
	{
		yield return new WaitForSeconds(time);
		EventsManager.Instance.TriggerEvent(nameOfEvent, arg);
	}
}
