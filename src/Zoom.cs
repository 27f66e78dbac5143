/*
 * Shows the tutorial finger's zoom gesture at a fixed world position. As in the other primitives,
 * CreateTweens positions the finger and starts a 0-to-1 value tween that only times the step with
 * the settings from tParams. DefineAnimation loops the Spine clip chosen by the ZoomType. Complete
 * stops the timer, fires the completion callbacks and clears the tween reference.
 */
using System;
using DG.Tweening;
using IxlaLia;
using UnityEngine;
using Object = UnityEngine.Object;


public class Zoom : TutorialPrimitiveBase
{
	private Tween tween;
	private Vector3 tapPosition;
	private ZoomType type;

	public Zoom(Vector3 tapPosition, ZoomType zoomType)
	{
		type = zoomType;
		this.tapPosition = tapPosition;
	}

	public Zoom(Transform tapTransform, ZoomType zoomType): this(tapTransform.position, zoomType)
	{
	}

	public override void Kill()
	{
		tween.KillAndClear();
	}

	protected override void CreateTweens()
	{
		base.CreateTweens();
		finger.transform.position = tapPosition;
		Kill();
		// Adds a callback that logs each completed loop step.
		onStepCompleteCallbacks.Add(delegate
		{
			Debug.Log("Step Complete");
		});
		
		tween = DOVirtual.Float(0, 1, FingerUtils.ZOOM_ANIM_LENGTH, delegate(float a)
		{
		}).SetAs(tParams());
	}

	protected override void DefineAnimation()
	{
		base.DefineAnimation();
		// The clip name is built from the ZoomType value's name, while the timer length always
		// comes from the Zoom_In clip measured in FingerUtils.Init.
		finger.SetAnimation("Zoom_" + type, string.Empty, true);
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
		tween = null;
	}
	
	public new Zoom OnComplete(TweenCallback callback)
	{
		return this.OnComplete<Zoom>(callback);
	}

	public new Zoom SetDelay(float delay)
	{
		return this.SetDelay<Zoom>(delay);
	}

	public Zoom SetParent(Transform parent)
	{
		// Unlike Wipe, the finger is reparented rather than moved on each update, so it keeps its
		// offset while the parent moves.
		finger.transform.parent = parent;
		return this;
	}

	public new Zoom SetLoops(int cycles)
	{
		return this.SetLoops<Zoom>(cycles, LoopType.Restart);
	}

	public new Zoom OnPause(TweenCallback callback)
	{
		return this.OnPause<Zoom>(callback);
	}

	public new Zoom OnStart(TweenCallback callback)
	{
		return this.OnStart<Zoom>(callback);
	}

	public new Zoom OnUpdate(TweenCallback callback)
	{
		onUpdateCallbacks.Add(callback);
		return this;
	}

	public new Zoom OnStepComplete(TweenCallback callback)
	{
		return this.OnStepComplete<Zoom>(callback);
	}
}
