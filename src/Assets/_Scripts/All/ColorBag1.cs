/*
 * Maps a color enum value to one of four fixed colors, or to a random one of them when the value
 * is None.
 */
using UnityEngine;

namespace Assets._Scripts.All
{
    public class ColorBag1
    {
        #region Private Properties

        private static readonly Color[] Colors;

        #endregion

        #region Static Constructor

        static ColorBag1()
        {
            Colors = new[]
            {
                new Color(0.6f, 0.4f, 0.2f),
                Color.red,
                new Color(0, 1, 0),
                Color.blue
            };
        }

        #endregion

        #region Public Constructor

        public ColorBag1()
        {
        }

        #endregion

        /// <summary>
        /// Other values index the table at their integer value minus one, so a value of 2 yields
        /// Colors[1], red. The integer Random.Range excludes its upper bound, which gives indices 0
        /// to 3.
        /// </summary>
        public static Color GetColor(Assets._Scripts.All.Colors color)
        {
            return color == Assets._Scripts.All.Colors.None ? Colors[Random.Range(0, Colors.Length)] : Colors[(int) color - 1];
        }
    }
}
