/*
 * Shrinks the object while the mouse is over it and grows it when the mouse leaves, and raises
 * OnClick on mouse release. The Unity mouse callbacks need a Collider on the object.
 */
using System.Collections;
using UnityEngine;

namespace Assets._Scripts.All
{	
	public class Button : MonoBehaviour 
	{
		public event OnClick OnClick;

		private const int Speed = 3;

		private bool _mouseOverLock;

		private Vector3 _scleOffset;
		private Vector3 _startScale;
		
		private void Start()
		{
			// 10% of the starting x and y scale; the two-argument constructor leaves z at zero, so
			// depth scale never changes.
			_scleOffset = new Vector3(
					0.1f * transform.localScale.x,0.1f * transform.localScale.y);
			_startScale = transform.localScale;
		}
		
		public void Click()
		{

			// Unlike OnMouseUp, this call has no guard, so it needs at least one subscriber.
			OnClick();
		}

		private void OnMouseOver()
		{
			if (_mouseOverLock)
				return;
			
			_mouseOverLock = true;
			StartCoroutine(_OnMouseOver ());
		}

		private IEnumerator _OnMouseOver()
		{
			var target = _startScale - _scleOffset;
			// Each frame covers Speed times deltaTime of the remaining gap, about 5% at 60 fps,
			// and stops within 0.01 of 90% of the start scale.
			while (Vector3.Distance (transform.localScale, target) > 0.01f)
			{
				// Stops as soon as the lock flips, so the exit animation can take over mid-way.
				if (!_mouseOverLock)
					yield break;
				
				transform.localScale = Vector3.Lerp (transform.localScale, target, Speed * Time.deltaTime);
				yield return null;
			}
		}

		private void OnMouseExit()
		{
			if (!_mouseOverLock)
				return;
			
			_mouseOverLock = false;
			StartCoroutine(_OnMouseExit());
		}

		private IEnumerator _OnMouseExit()
		{
			// Heads back to 100% of the start scale.
			var target = _startScale;
			while (Vector3.Distance (transform.localScale, target) > 0.01f)
			{
				if (_mouseOverLock)
					yield break;
				
				transform.localScale = Vector3.Lerp (transform.localScale, target, Speed * Time.deltaTime);
				yield return null;
			}
		}

		private void OnMouseUp()
		{
			try
			{
				// Raising the event with no subscribers throws; the catch turns that case, and any
				// exception from a handler, into a log line.
				OnClick();
			}
			catch
			{
				print ("OnClick not Set");
			}
		}
	}
}
