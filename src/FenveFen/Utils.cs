/*
 * Small helpers shared by the scenes: shuffling (a list into a new list, an array in place), a
 * random element of a list, an enum member from its name, and whether the game runs on a phone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace FenveFen
{
	public static class Utils
	{
		public static List<T> Shuffle<T>(this List<T> list)
		{
			return new List<T>(list.ToArray().Shuffle());
		}

		public static T[] Shuffle<T>(this T[] array)
		{
			for (int n = array.Length; n > 1; n--)
			{
				int k = Random.Range(0, n);
				T value = array[n - 1];
				array[n - 1] = array[k];
				array[k] = value;
			}
			return array;
		}

		public static T GetRandomElement<T>(this List<T> list)
		{
			return list[Random.Range(0, list.Count)];
		}

		public static T ToEnum<T>(string value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}

		public static bool IsMobilePlatform()
		{
			return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}
}
