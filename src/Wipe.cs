/*
 * Shows a looping wipe gesture of the tutorial finger at one world position. CreateTweens places
 * the finger and starts a 0-to-1 value tween that lasts one Wipe clip. That tween does no work of
 * its own; it only times the step and carries the shared loop, delay and callback settings from
 * tParams. DefineAnimation meanwhile loops the Spine Wipe clip. The chainable methods hide the
 * base ones so that each call keeps returning a Wipe.
 */
using DG.Tweening;
using IxlaLia;
using UnityEngine;

public class Wipe : TutorialPrimitiveBase
{
	private Tween tween;
	private Vector3 cleanPosition;

	public Wipe(Vector3 cleanPosition)
	{
		this.cleanPosition = cleanPosition;
	}

	public Wipe(Transform cleanTransform) : this(cleanTransform.position)
	{
	}

	public override void Kill()
	{
		tween.KillAndClear();
	}

	protected override void CreateTweens()
	{
		base.CreateTweens();
		// The finger is placed before the timer starts, so every replay begins at the same spot.
		finger.transform.position = cleanPosition;
		// Drops any timer left from an earlier run so that two timers never drive the same step.
		Kill();
		tween = DOVirtual.Float(0, 1, FingerUtils.WIPE_ANIM_LENGTH, delegate(float a)
		{
		}).SetAs(tParams());
	}

	protected override void DefineAnimation()
	{
		base.DefineAnimation();
		finger.SetAnimation(FingerAnimations.Wipe, FingerAnimations.None, true);
	}

	public override void Pause()
	{
		finger.Pause();
		tween.Pause();
	}

	public override void Complete()
	{
		Kill();
		StartCallbacks(onCompleteCallbacks);
	}
	
	public new Wipe OnComplete(TweenCallback callback)
	{
		return this.OnComplete<Wipe>(callback);
	}

	public new Wipe SetDelay(float delay)
	{
		return this.SetDelay<Wipe>(delay);
	}

	private Transform parent;
	public Wipe SetParent(Transform parent)
	{
		this.parent = parent;
		// Each update moves the finger to the parent's current position, so it follows a moving
		// object; every call to SetParent adds one more such callback.
		onUpdateCallbacks.Add(delegate
		{
			finger.transform.position = this.parent.position;
		});
		return this;
	}

	public new Wipe SetLoops(int cycles)
	{
		return this.SetLoops<Wipe>(cycles, LoopType.Restart);
	}

	public new Wipe OnPause(TweenCallback callback)
	{
		return this.OnPause<Wipe>(callback);
	}

	public new Wipe OnStart(TweenCallback callback)
	{
		return this.OnStart<Wipe>(callback);
	}

	public new Wipe OnUpdate(TweenCallback callback)
	{
		onUpdateCallbacks.Add(callback);
		return this;
	}

	public new Wipe OnStepComplete(TweenCallback callback)
	{
		return this.OnStepComplete<Wipe>(callback);
	}
}
