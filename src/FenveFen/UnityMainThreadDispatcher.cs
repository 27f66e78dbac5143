/*
 * Lets other threads hand work to Unity's main thread. Enqueue wraps each item in a coroutine
 * start and adds it to a static, locked queue, and Update drains the whole queue each frame,
 * starting each coroutine on this component. Plain actions run in a coroutine's first step.
 * Instance creates a persistent host object on first use, so its first access must happen on the
 * main thread, where GameObjects can be created.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace FenveFen
{
	public class UnityMainThreadDispatcher : MonoBehaviour
	{
		private static readonly Queue<Action> _executionQueue = new Queue<Action>();

		public void Update()
		{
			lock (_executionQueue)
			{
				while (_executionQueue.Count > 0)
				{
					_executionQueue.Dequeue().Invoke();
				}
			}
		}

		public void Enqueue(IEnumerator action)
		{
			lock (_executionQueue)
			{
				_executionQueue.Enqueue(() =>
				{
					StartCoroutine(action);
				});
			}
		}

		public void Enqueue(Action action)
		{
			Enqueue(ActionWrapper(action));
		}

		private IEnumerator ActionWrapper(Action a)
		{
			a();
			yield return null;
		}

		private static UnityMainThreadDispatcher instance = null;

		public static bool Exists()
		{
			return instance != null;
		}

		public static UnityMainThreadDispatcher Instance
		{
			get
			{
				if (!Exists())
				{
                    GameObject _go = new GameObject("UnityMainThreadDispatcher");
                    SetInstance(_go.AddComponent<UnityMainThreadDispatcher>());
				}
				return instance;
			}
		}

		private static void SetInstance(UnityMainThreadDispatcher _instance)
		{
			instance = _instance;
			DontDestroyOnLoad(instance.gameObject);
		}

		void Awake()
		{
			if (instance == null)
			{
				SetInstance(this);
			}
		}

		void OnDestroy()
		{
			instance = null;
		}
	}
}
