/*
 * Holds one static helper that returns the sum of two floats.
 */
using UnityEngine;

namespace MathCustom
{
	public class Algebra {

		public Algebra()
		{
			
		}

		public static float Sumator(float a, float b)
		{
			return a + b;
		}
	}
}
