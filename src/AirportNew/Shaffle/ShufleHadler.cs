/*
 * In-place Fisher–Yates shuffles of an array, a whole list, or a list range, driven by
 * UnityEngine.Random. Each step swaps position i with a random position from i to the end of the
 * range, so earlier positions are settled and never touched again.
 */
using AirportNew.CommonInterfaces.Shufle;

using System.Collections.Generic;

using UnityEngine;

namespace AirportNew.Shaffle
{
    public class ShufleHadler<T> : IShulfleArray<T>, IShulfleList<T>
    {
        public void ShufleArray(T[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                T arrItem = arr[i];
                // The int overload of Random.Range excludes its max, so randomIndex lies in [i,
                // Length - 1]; it may equal i, leaving that item in place.
                int randomIndex = Random.Range(i, arr.Length);
                arr[i] = arr[randomIndex];
                arr[randomIndex] = arrItem;
            }
        }

        public void ShufleList(List<T> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                T listItem = list[i];
                int randomIndex = Random.Range(i, list.Count);
                list[i] = list[randomIndex];
                list[randomIndex] = listItem;
            }
        }

        /// <summary>
        /// lastIndex is exclusive: with lastIndex 3, only elements 0, 1 and 2 are shuffled, and the
        /// rest of the list is unchanged.
        /// </summary>
        public void ShufleList(List<T> list, int lastIndex)
        {
            for (int i = 0; i < lastIndex; i++)
            {
                T listItem = list[i];
                int randomIndex = Random.Range(i, lastIndex);
                list[i] = list[randomIndex];
                list[randomIndex] = listItem;
            }
        }

        /// <summary>
        /// Only the half-open range [startPos, lastIndex) is shuffled; elements outside it stay
        /// where they are.
        /// </summary>
        public void ShufleList(List<T> list, int startPos, int lastIndex)
        {
            for (int i = startPos; i < lastIndex; i++)
            {
                T listItem = list[i];
                int randomIndex = Random.Range(i, lastIndex);
                list[i] = list[randomIndex];
                list[randomIndex] = listItem;
            }
        }
    }
}
