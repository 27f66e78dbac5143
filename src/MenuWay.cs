/*
 * Reveals a path step by step. Awake collects the direct children. ShowPath's coroutine goes
 * through each i from 0 to the child count, activates the first child whose name contains i's
 * digits, waits _delay after each step, and then clears isUnlockingNow. HidePath stops that
 * coroutine and hides every child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuWay : MonoBehaviour
{
	private List<GameObject> list_Way = new List<GameObject>();

	public bool isUnlockingNow;

	private IEnumerator curIeOpen;

	private void Awake()
	{
		foreach (Transform transform in base.transform)
		{
			list_Way.Add(transform.gameObject);
		}
	}

	private void Start()
	{
	}

	public void ShowPath(float _delay)
	{
		isUnlockingNow = true;
		curIeOpen = IeOpen(_delay);
		StartCoroutine(curIeOpen);
	}

	private IEnumerator IeOpen(float _delay)
	{
		for (int i = 0; i <= list_Way.Count; i++)
		{
			foreach (GameObject item in list_Way)
			{
				if (item.name.Contains(i.ToString()))
				{
					item.SetActive(value: true);
					break;
				}
			}
			yield return new WaitForSeconds(_delay);
		}
		isUnlockingNow = false;
	}

	public void HidePath()
	{
		if (curIeOpen != null)
		{
			StopCoroutine(curIeOpen);
		}
		isUnlockingNow = false;
		foreach (GameObject item in list_Way)
		{
			item.SetActive(value: false);
		}
	}
}
