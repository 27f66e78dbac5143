/*
 * Static fields hold state shared across scripts: current level, map, character, landing zones by
 * kind, barriers, timing, night and openLevel flags. Being static, the values outlive scene loads
 * until something overwrites them.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyConstants : MonoBehaviour {

	static public int currentLevel = 1;

	static public float radiusLand = 0.45f;

	// типу посадочки на карте
	static public List<LendingArea> lendingSmall;
	static public List<LendingArea> lendingBig;
	static public List<LendingArea> lendingHelicopter;
	static public List<LendingArea> lendingWaterPlane;
	static public List<LendingArea> lendingAirShip;
	static public List<LendingArea> lendingBalloon;

	static public bool anim = false;

	static public int TargetLandPlane = 0;
	static public int maxVisiblePlane = 0;

	static public int currentCharacter = 0;
	static public List<Plane> barriers;
	static public int currentMap = 0;
	public static bool restart = false;
	public static string currentNameLevel = string.Empty;
	public static int levelComplitePersent = 0;
	public static float levelTime = 0;
	public static GameObject map;
	public static bool night = false;

	/// <summary>
	/// Only this collection is created here; the landing and barrier lists stay null until
	/// assigned.
	/// </summary>
	public static Dictionary<string, bool> openLevel = new Dictionary<string, bool>();
}
