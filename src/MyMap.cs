/*
 * Inspector-filled description of one map: landing zones by kind, barriers, water, blue and night
 * flags, with TimeLevel 30 and TargetLandPlane 10 by default.
 */
using System.Collections.Generic;
using UnityEngine;
using FlightControl;

public class MyMap : MonoBehaviour
{
	public Transform parentMap;
	public List<LendingArea> lendingSmall;
	public List<LendingArea> lendingBig;
	public List<LendingArea> lendingHelicopter;
	public List<LendingArea> lendingWaterPlane;
	public List<LendingArea> lendingAirShip;
	public List<LendingArea> lendingBalloon;
	public List<Plane> barrier;
	public bool HasWaterPoint;
	public bool HasBluePoint;
	public bool IsNight;
	public float TimeLevel = 30;
	public int TargetLandPlane = 10;
}
