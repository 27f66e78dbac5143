/*
 * Static helpers. The two SetSortingLayer overloads set the sorting layer, and optionally the
 * order, of every SpriteRenderer under a transform. GenerateRandom returns distinct random
 * integers in random order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Game._Airport_New.Scripts.Telvivik
{
    public static class Utils
    {
        public static void SetSortingLayer(Transform body, string layerName)
        {
            // Passing true includes inactive children, and the returned array also contains body
            // itself.
            var transforms = body.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < transforms.Length; i++)
            {
                var comp = transforms[i].GetComponent<SpriteRenderer>();
                if (comp != null)
                {
                    comp.sortingLayerName = layerName;
                }
            }
        }

        public static void SetSortingLayer(Transform body, string layerName, int layerNum)
        {
            var transforms = body.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < transforms.Length; i++)
            {
                var comp = transforms[i].GetComponent<SpriteRenderer>();
                if (comp != null)
                {
                    comp.sortingLayerName = layerName;
                    comp.sortingOrder = layerNum;
                }
            }
        }

        public static List<int> GenerateRandom(int count, int min, int max)
        {
            System.Random _random = new System.Random();
            // Throws when the range is empty or holds fewer than count values. max is exclusive,
            // so min 0 and max 5 allow a count of up to 5; a count of 0 returns an empty list.
            if (max <= min || count < 0 ||
                    (count > max - min && max - min > 0))
            {
                throw new ArgumentOutOfRangeException("Range " + min + " to " + max +
                        " (" + ((long)max - (long)min) + " values), or count " + count + " is illegal");
            }
            HashSet<int> candidates = new HashSet<int>();

            // For each top from max-count up to max-1, this draws from [min, top]. On a repeat it
            // adds top instead, which cannot already be in the set because earlier values were all
            // below it. For example, count 3, min 0, max 5 draws from [0,2], then [0,3], then
            // [0,4], giving exactly three distinct values.
            for (int top = max - count; top < max; top++)
            {
                // Do not use Contains in this algorithm
                if (!candidates.Add(_random.Next(min, top + 1)))
                {
                    candidates.Add(top);
                }
            }

            List<int> result = candidates.ToList();

            // Shuffle the result
            for (int i = result.Count - 1; i > 0; --i)
            {
                // Fisher-Yates shuffle: swaps position i with a random position from 0 to i,
                // giving every order of the values the same chance.
                int swapIndex = _random.Next(i + 1);
                int tmp = result[swapIndex];
                result[swapIndex] = result[i];
                result[i] = tmp;
            }

            return result;
        }
    }
}
