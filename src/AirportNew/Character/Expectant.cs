/*
 * Character with no behaviour beyond ACharacter's movement and state switching.
 */
using AirportNew.CommonInterfaces;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using UnityEngine;

namespace AirportNew.Character
{
	public class Expectant : ACharacter
	{
	}
}
