/*
 * Concrete ACharacter that adds nothing to the base class.
 */
using AirportNew.CommonInterfaces;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using DG.Tweening;
using UnityEngine;
using TweenCallback = DG.Tweening.TweenCallback;

namespace AirportNew.Character
{
	public class Passer : ACharacter
	{
	}
}
