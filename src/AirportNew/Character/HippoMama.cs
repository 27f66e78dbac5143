/*
 * Concrete ACharacter that uses only the inherited movement and state handling.
 */
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.Character
{
	public class HippoMama : ACharacter
	{

	}
}
