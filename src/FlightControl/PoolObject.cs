/*
 * Base for pooled objects, with an empty reuse hook that subclasses override.
 */
using UnityEngine;

namespace FlightControl
{
	public class PoolObject : MonoBehaviour 
	{
		public virtual void OnObjectReuse () 
		{
		}
		
		public void Destroy () 
		{
			// Deactivates rather than destroys, so the object can be reused.
			gameObject.SetActive (false);
		}
	}
}
