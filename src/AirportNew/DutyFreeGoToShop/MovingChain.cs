/*
 * Concrete chain of timed functions; its behaviour comes entirely from AChainOfFunctions.
 */
using AirportNew.CommonAbstractClasses;
using UnityEngine;

namespace AirportNew.DutyFreeGoToShop
{
	public class MovingChain : AChainOfFunctions
	{
	}
}
