/*
 * Base for payment mini-game pieces, holding the sound manager and the end-of-game callback, both
 * set from outside. ClosePanel, which subclasses reach through Invoke by name, calls that
 * callback, so the callback must be set first.
 */
using UnityEngine;
using System;
using AirportNew.SoundManager;

namespace AirportNew.DutyFreeMiniGamesWithPayment
{
	public abstract class APaymentInstrument : MonoBehaviour
	{
		public SpriteRenderer sprite;
		
		protected ISoundManager _soundManager;
		protected Action _methodToInvokeWhenGameEnd;
		
		public void SetSoundManager( ISoundManager soundManager)
		{
			_soundManager = soundManager;
		}

		public void SetMethodToInvokeWhenGameEnd( Action methodToInvokeWhenGameEnd)
		{
			_methodToInvokeWhenGameEnd = methodToInvokeWhenGameEnd;
		}
		
		protected virtual void Start(){}
		
		protected void ClosePanel()
		{
			_methodToInvokeWhenGameEnd();
		}
	}
}
