/*
 * Name lookups over Resources.FindObjectsOfTypeAll, which, unlike GameObject.Find, also returns
 * inactive objects. Find returns the first exact name match or null. FindAll first counts the
 * substring matches to size the array, then fills it in a second pass.
 */
using UnityEngine;

public class Helpers
{
	public static Object Find(string name, System.Type type)
	{
		Object[] all = Resources.FindObjectsOfTypeAll(type);

		foreach (var item in all)
		{
			if (item.name == name)
			{
				return item;
			}
		}
		return null;
	}

	public static GameObject Find(string name)
	{
		Object[] all = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		
		foreach (var item in all)
		{
			if (item.name == name)
			{
				return item as GameObject;
			}
		}
		return null;
	}

	public static GameObject[] FindAll(string name)
	{
		Object[] all = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		int count = 0;
		foreach (var item in all)
		{
			if (item.name.Contains(name))
			{
				count++;
			}
		}

		GameObject[] result = new GameObject[count];
		count = 0;
		for (int i = 0; i < all.Length; i++)
		{
			if (all[i].name.Contains(name))
			{
				result[count] = all[i] as GameObject;
				count++;
			}
		}

		return result;
	}
}
