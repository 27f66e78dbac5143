/*
 * Holds a static list of Quest1 in CrossSettings1 that any code can share, and declares Colors,
 * whose first member None is the default value.
 */
using System.Collections.Generic;
using Assets._Scripts.Game.G1ChooseBag;
using UnityEngine;

namespace Assets._Scripts.All
{
    internal static class CrossSettings1
    {
        public static List<Quest1> Quest;
    }

    public enum Colors
    {
        None,
        Brown,
        Red,
        Green,
        Blue
    }
}
