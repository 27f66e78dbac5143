/*
 * Raises a named event of EventsManager after a delay, with or without a string argument. The one instance lives on an object of its
 * own, made on first use in the current scene.
 */
using System.Collections;
using UnityEngine;

public class Invoker : MonoBehaviour
{
	private static Invoker instance;

	public static Invoker Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("Invoker").AddComponent<Invoker>();
			}
			return instance;
		}
	}

	public void InVoke(string nameOfEvent, float time)
	{
		StartCoroutine(InVokeAfter(nameOfEvent, time));
	}

	private IEnumerator InVokeAfter(string nameOfEvent, float time)
	{
		yield return new WaitForSeconds(time);
		EventsManager.Instance.TriggerEvent(nameOfEvent);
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
