/*
 * Base of the old scenes' characters (Peppa1, George1, Dog1, Giraffe1...). Each character runs
 * its StateController1 every frame and hears its own "*ChangeState" event, whose argument names
 * the state to go to (ChangeStateBehaviour). Start puts it in IdleState and makes the
 * scene's subscriptions (LogicSubscriptionListeners); a character whose own Start does not run
 * the base one still hears its event, from its first frame on.
 */
using UnityEngine;

public abstract class Character1 : MonoBehaviour
{
	public float Speed = 3f;
	public bool FacingRight;

	protected StateController1 statesController;
	protected bool isSubscribe;

	private Animator animator;
	private bool isStarted;

	public Animator Animator
	{
		get
		{
			if (animator == null)
				animator = GetComponent<Animator>();
			return animator;
		}
	}

	protected virtual void Start()
	{
		isStarted = true;
		statesController = new StateController1("IdleState", this);
		LogicSubscriptionListeners();
	}

	protected virtual void Update()
	{
		if (!isStarted)
		{
			isStarted = true;
			SubscribeChangeState();
		}
		if (statesController != null)
			statesController.Execute();
	}

	protected abstract void LogicSubscriptionListeners();
	protected abstract void SubscibeInMenu();
	protected abstract void SubscribeChangeState();

	public void ChangeStateBehaviour(string state)
	{
		statesController.ChangeState(state);
	}

	// Walks on in the facing direction at Speed.
	public void Move()
	{
		Vector3 direction = FacingRight ? Vector3.right : -Vector3.right;
		transform.position += direction * Speed * Time.deltaTime;
	}

	// Leaves the object the character was carried by.
	protected void AnnulParent()
	{
		transform.SetParent(null);
	}
}
