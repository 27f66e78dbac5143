/*
 * Handlers for animation events: EventAnimEnded raises the static OnAnimationEnded event,
 * Scene7_CloudFinish deactivates this object, and the others do nothing.
 */
using UnityEngine;

public class OnAnimatorEvents : MonoBehaviour
{
	public delegate void delAnim();

	public static event delAnim OnAnimationEnded;

	public void EventAnimEnded()
	{
		OnAnimationEnded();
	}

	public void Scene8_MenuEnded()
	{
	}

	public void Scene8_MenuEndedClosed()
	{
	}

	public void Scene7_CloudOpened()
	{
	}

	public void Scene7_CloudFinish()
	{
		base.gameObject.SetActive(value: false);
	}

	public void Scene5_TurnTable()
	{
	}

	public void MainMenuBookPageMiddlePos()
	{
	}
}
