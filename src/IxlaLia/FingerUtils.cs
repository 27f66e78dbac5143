/*
 * Holds shared helpers for the finger tutorial: cached durations of its Spine clips, shortcuts for
 * Spine playback, tween killing that accepts null, and shallow copy and shuffle utilities. Init
 * must run before any primitive builds its tweens, because those tweens read the cached lengths,
 * which stay zero until then.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using IxlaLia;
using Spine;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IxlaLia
{
	public static class FingerUtils
	{
		public static float SWIPE_ANIM_LEENGTH;
		public static float TAP_ANIM_LENGTH;
		public static float TAP_DOWN_ANIM_LENGTH;
		public static float TAP_UP_ANIM_LENGTH;
		public static float SHAKE_ANIM_LENGTH;
		public static float ZOOM_ANIM_LENGTH;
		public static float DOUBLE_TAP_ANIM_LENGTH;
		public static float TWIST_ANIM_LENGTH;
		public static float POINT_ANIM_LENGTH;
		public static float WIPE_ANIM_LENGTH;

		public static float INFINITY = 1000;

		/// <summary>
		/// Reads each clip's duration in seconds from the finger skeleton, so every name listed
		/// here must exist in that skeleton data.
		/// </summary>
		public static void Init(SkeletonDataAsset finger)
		{
			SWIPE_ANIM_LEENGTH = GetAnimLength(finger, "Swipe_Up");
			TAP_ANIM_LENGTH = GetAnimLength(finger, "Tap");
			TAP_DOWN_ANIM_LENGTH = GetAnimLength(finger, "Tap_Down");
			TAP_UP_ANIM_LENGTH = GetAnimLength(finger, "Tap_Up");
			SHAKE_ANIM_LENGTH = GetAnimLength(finger, "Shake");
			ZOOM_ANIM_LENGTH = GetAnimLength(finger, "Zoom_In");
			DOUBLE_TAP_ANIM_LENGTH = GetAnimLength(finger, "Double_Tap");
			TWIST_ANIM_LENGTH = GetAnimLength(finger, "Twist_ClockWise");
			POINT_ANIM_LENGTH = GetAnimLength(finger, "Point_Up");
			WIPE_ANIM_LENGTH = GetAnimLength(finger, "Wipe");
		}
		
		public static float GetAnimLength(this SkeletonDataAsset asset, string name)
		{
			if(asset==null)
				Debug.LogError("Finger Manager Is Not Initialised. Call  \"FingerManager.Init()\" in the main thread once");
			
			// Loads the skeleton data, finds the clip by name and returns its Duration in seconds.
			return asset.GetSkeletonData(true).FindAnimation(name).Duration;
		}

		//Set AnimationsType
		public static void SetSpineAnimation(this SkeletonAnimation anim, string clip1, string clip2 = "", bool delay = false, float delayFrom = 0, float delayTo = 0, bool loop = false)
		{
			if (anim != null)
			{
				if (delay)
				{
					// With delay set, waits a random time between delayFrom and delayTo, then
					// calls itself again without a delay, passing the two clip names and the loop flag.
					DOVirtual.DelayedCall(Random.Range(delayFrom, delayTo),
						delegate { SetSpineAnimation(anim, clip1, clip2, false, 0, 0, loop); });
				}
				else
				{
					if (clip1 != string.Empty)
					{
						// clip1 loops only when no follow-up clip is given. For example, ("Tap",
						// "Idle", loop: true) plays Tap once and then loops Idle on track 0, while
						// ("Idle", loop: true) loops Idle. An empty clip1 plays nothing.
						anim.state.SetAnimation(0, clip1, clip2 == string.Empty ? loop : false);
						if (clip2 != string.Empty)
							anim.state.AddAnimation(0, clip2, loop, 0);
					}
				}
			}
			else
				Debug.Log("SetAnimation: Anim is null");
		}

		public static void KillAndClear(this Tween tween)
		{
			if (tween != null)
			{
				// Only a live tween is killed; Kill(false) stops it without jumping to its end.
				if (tween.IsActive())
				{
					tween.Kill(false);
					tween = null;
				}
			}
		}
		
		public static void KillAndClear(this Sequence seq)
		{
			if (seq != null)
			{
				if (seq.IsActive())
				{
					// Sequences are killed with complete set to true, so they jump to their end
					// state first.
					seq.Kill(true);
					seq = null;
				}
			}
		}

		/// <summary>
		/// Copies element by element, so the new array shares the same element references.
		/// </summary>
		public static T[] Copy<T>(T[] array)
		{
			var toReturn = new T[array.Length];
			
			for (var a = 0; a < array.Length; a++)
			{
				toReturn[a] = array[a];
			}

			return toReturn;
		}
		
		public static List<T> Copy<T>(List<T> list)
		{
			var toReturn = new List<T>();
			
			for (var a = 0; a < list.Count; a++)
			{
				toReturn.Add(list[a]);
			}

			return toReturn;
		}

		//random
		public static TrackEntry SetAnimationAtRandomFrame(this AnimationState state, int trackIndex, string animationName,
			bool loop)
		{
			var a = state.SetAnimation(trackIndex, animationName, loop);
			// Starts the clip at a random point in its duration, so several skeletons using the
			// same clip do not move in step.
			a.TrackTime = Random.Range(0, a.Animation.Duration);
			return a;
		}
		
		/// <summary>
		/// Fisher–Yates shuffle on a copy, so the input list stays unchanged. For three items, k is
		/// drawn from 0..2 and swapped into index 2, then from 0..1 into index 1, and finally index
		/// 0 swaps with itself.
		/// </summary>
		public static List<T> Shuffle<T>(this List<T> list)
		{
			var n = list.Count;
			List<T> list1 = list.CopyList();

			while (n > 0)
			{

				var k = Random.Range(0, n);
				var value = list1[n - 1];
				list1[n - 1] = list1[k];
				list1[k] = value;
				n--;
			}

			return list1;
		}
		
		public static List<T> CopyList<T>(this List<T> list)
		{
			var mCount = list.Count;
			List<T> val1 = new List<T>();

			for (int i = 0; i < mCount; i++) {
				val1.Add(list[i]);
			}
			return val1;
		}
		
		public static T[] CopyArray<T>(this T[] array)
		{
			var mCount = array.Length;

			var val1 = new T[mCount];

			for (var i = 0; i < mCount; i++)
			{
				val1[i] = array[i];
			}

			return val1;
		}
		
		/// <summary>
		/// The same shuffle for arrays, also done on a copy.
		/// </summary>
		public static T[] Shuffle<T>(this T[] array)
		{
			var n = array.Length;
			var list = array.CopyArray();

			while (n > 0)
			{

				var k = Random.Range(0, n);
				var value = list[n - 1];
				list[n - 1] = list[k];
				list[k] = value;
				n--;
			}

			return list;
		}

	}
}
