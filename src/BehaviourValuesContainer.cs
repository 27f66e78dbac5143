/*
 * Value type bundling a timer, a scene number, a timing flag and DestanationX, which both
 * constructors start at zero.
 */
using FenveFen;

public struct BehaviourValuesContainer
{
	public float timer;
	public Scenes currentSceneNumber;
	public bool isTiming;
	public float DestanationX;
	
	public BehaviourValuesContainer(float time, Scenes number)
	{
		timer = time;
		currentSceneNumber = number;
		// The two-argument constructor always starts with timing off.
		isTiming = false;
		DestanationX = 0;
	}

	public BehaviourValuesContainer(float time, Scenes number, bool timing)
	{
		timer = time;
		currentSceneNumber = number;
		isTiming = timing;
		DestanationX = 0;
	}

	/// <summary>
	/// As a struct method, this flips only the instance it is called on; calling it on a copy
	/// leaves the original unchanged.
	/// </summary>
	public void TimingChange()
	{
		isTiming = !isTiming;
	}

}
