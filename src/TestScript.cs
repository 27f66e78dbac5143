/*
 * Builds one finger tutorial containing every gesture kind, placed at the positions of the array
 * and array2 transforms, and plays the steps in order. Most steps loop without end. Input is
 * checked through the tutorial's update callback: it hides or shows the finger and moves to the
 * next step.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;
using IxlaLia;
using UnityEngine;

public class TestScript : MonoBehaviour 
{
	public Transform[] array;
	public Transform[] array2;
	public Transform[] array3;

	private FingerTutorial finger;

	private void Awake()
	{
		// FingerManager.Init is the setup that the error in FingerUtils.GetAnimLength asks for, so
		// it has to run before the steps are built.
		FingerManager.Init();

		// In DOTween, -1 loops means endless, so those steps repeat until NextStep is called; the
		// CatmullRom Drag and the Wipe use finite counts.
		finger = new FingerTutorial(new TutorialPrimitiveBase[]
		{
			new Drag(array, 2f).SetLoops(-1, LoopType.Restart),
			new Drag(array, 2f).SetLoops(-1, LoopType.Yoyo),
			new Drag(array, 2f, PathType.CatmullRom).SetLoops(3, LoopType.Restart),
			new DragNDrop(array, 2f).SetLoops(-1, LoopType.Restart),
			new DragNDrop(array, 2f, PathType.CatmullRom).SetLoops(-1, LoopType.Restart),
			new Swipe(array2[0].position, array[array.Length - 1].position).SetLoops(-1),
			new Tap(array[1].position).SetLoops(-1),
			new Tap(array[1].position, true).SetLoops(-1),
			new Swipe(array2[0].position, array[array.Length - 1].position).SetLoops(-1),
			new Swipe(array2[0], Directions.Left).SetLoops(-1),
			new Swipe(array2[0], Directions.Right).SetLoops(-1),
			new Swipe(array2[0], Directions.Up).SetLoops(-1),
			new Swipe(array2[0], Directions.Down).SetLoops(-1),
			new Twist(array[0].position, RotationType.ClockWise).SetLoops(-1),
			new Shake(array[0]).SetLoops(-1).SetParent(array[0]),
			new Twist(array[0].position, RotationType.CounterClockWise).SetLoops(-1),
			new Point(array[0].position, Directions.Right).SetLoops(-1),
			new Point(array[0].position, Directions.Left).SetLoops(-1),
			new Point(array[0].position, Directions.Up).SetLoops(-1),
			new Point(array[0].position, Directions.Down).SetLoops(-1),
			new Wipe(array[0]).SetLoops(5),
			new DoubleTap(array[0]).SetLoops(-1),
		}).SetLoops(1000).OnUpdate(Check);
		
		finger.Play();
	}

	private void Check()
	{
		// A left click or a new touch toggles visibility, based on whether the tutorial is playing.
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			if (finger.IsPlaying)
			{
				finger.Hide();
			}
			else
			{
				finger.Show();
			}
		}
		
		// A right click or a new touch moves to the next step, so a single touch both toggles and
		// advances.
		if (Input.GetMouseButtonDown(1) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			finger.NextStep();
		}
	}
}
