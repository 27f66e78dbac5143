/*
 * Empty MonoBehaviour with no fields or behaviour; its constructor does nothing.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	public AchievementManager()
	{
	}
}
