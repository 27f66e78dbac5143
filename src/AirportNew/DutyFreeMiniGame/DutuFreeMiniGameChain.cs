/*
 * The mini-game's chain of functions; it adds nothing to AChainOfFunctions.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
	public class DutuFreeMiniGameChain : AChainOfFunctions
	{
	}
}
