/*
 * Drives the Animator's integer "State" parameter: DropBag sets it to 1, ToStart resets it to 0,
 * and BagDroped raises OnBagDrop.
 */
using Assets._Scripts.All;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
	class Porter1 : MonoBehaviour
	{
		private const string State = "State";

		private Animator _animator;

		public event OnClick OnBagDrop;

		private void Start()
		{
			_animator = GetComponent<Animator>();
		}

		public void DropBag()
		{
			_animator.SetInteger(State, 1);
		}

		private void ToStart()
		{
			_animator.SetInteger(State, 0);
		}

		private void BagDroped()
		{
			// Skips raising the event when no handler has subscribed.
			if (OnBagDrop != null)
				OnBagDrop();
		}
	}
}
