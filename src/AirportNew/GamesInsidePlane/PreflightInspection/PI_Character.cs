/*
 * Concrete ACharacter with an empty constructor, adding nothing to the base type.
 */
using AirportNew.Character;
using AirportNew.CommonAbstractClasses;
using AirportNew.AirportEnums.States;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
	public class PI_Character : ACharacter
	{
		public PI_Character()
		{
			
		}
	}
}
