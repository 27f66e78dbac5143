/*
 * Static 2D helpers that read only x and y. They rest on the cross product, whose sign tells which
 * side of a line a point is on, and on squared distance for circles.
 */
using UnityEngine;

namespace MathCustom
{
	public class Geometry
	{
		public Geometry() { }

		// пересечение отрезка (ax1, ay1)-(ax2, ay2) с отрезком (bx1, by1)-(bx2, by2)
		public static bool IntersectionSegment(float ax1, float ay1, float ax2, float ay2, float bx1, float by1, float bx2, float by2)
		{
			// v1 and v2 place a's ends relative to line b, and v3 and v4 place b's ends relative
			// to line a. Both products must be negative, so touching or collinear segments give
			// false. For (0,0)-(2,2) and (0,2)-(2,0) the values are -4, 4, 4 and -4, so the result
			// is true.
			float v1 = (bx2 - bx1) * (ay1 - by1) - (by2 - by1) * (ax1 - bx1);
			float v2 = (bx2 - bx1) * (ay2 - by1) - (by2 - by1) * (ax2 - bx1);
			float v3 = (ax2 - ax1) * (by1 - ay1) - (ay2 - ay1) * (bx1 - ax1);
			float v4 = (ax2 - ax1) * (by2 - ay1) - (ay2 - ay1) * (bx2 - ax1);

			return (v1 * v2 < 0) && (v3 * v4 < 0);
		}

		public static bool IntersectionSegment(Vector3 a, Vector3 a1, Vector3 b, Vector3 b1)
		{
			float v1 = (b1.x - b.x) * (a.y - b.y) - (b1.y - b.y) * (a.x - b.x);
			float v2 = (b1.x - b.x) * (a1.y - b.y) - (b1.y - b.y) * (a1.x - b.x);
			float v3 = (a1.x - a.x) * (b.y - a.y) - (a1.y - a.y) * (b.x - a.x);
			float v4 = (a1.x - a.x) * (b1.y - a.y) - (a1.y - a.y) * (b1.x - a.x);

			return (v1 * v2 < 0) && (v3 * v4 < 0);
		}

		// вычисляет середину отрезка
		public static Vector3 CenterSegment(Vector3 p1, Vector3 p2)
		{
			return new Vector3((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, 0);
		}

		// угол наклона отрезка p1-p2 в градусах
		public static float CalcAngle(Vector3 p1, Vector3 p2)
		{
			// Result lies in -180..180; from (0,0) to (0,1) it gives 90.
			return Mathf.Atan2(p2.y - p1.y, p2.x - p1.x) * 180f / Mathf.PI;
		}

		// вычисляет относительно какой стороны от прямой находится точка
		public static int WherePoint(float ax, float ay, float bx, float by, float px, float py)
		{
			// 1 means p lies left of the direction a to b: a(0,0), b(1,0), p(0,1) gives 1.
			float result = (bx - ax) * (py - ay) - (by - ay) * (px - ax);

			// если = 0 точки лежат на одной прямой
			if (result > 0)
				return 1;

			if (result < 0)
				return -1;

			return 0;
		}

		public static int WherePoint(Vector3 a, Vector3 b, Vector3 p)
		{
			float result = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);

			if (result > 0)
				return 1;

			if (result < 0)
				return -1;

			return 0;
		}

		// положение точки относительно окружности
		public static int WherePointOnCircle(Vector3 center, Vector3 point, float R)
		{
			float ix = center.x;
			float iy = center.y;
			float r = R;
			float px = point.x;
			float py = point.y;

			// Comparing squared distances avoids a square root; the boundary case needs exact
			// float equality.
			if ((px - ix) * (px - ix) + (py - iy) * (py - iy) < r * r)
				return 1; // внутри, рисуем
			else
				if ((px - ix) * (px - ix) + (py - iy) * (py - iy) == r * r)
				return 0; // на окружности
			else
				return -1; // вне, не рисуем
		}
	}
}
