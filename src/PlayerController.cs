/*
 * Moves and voices one character. Each Walk overload sets a target point, plus a target scale in
 * one form, turns the sprite toward it, drops any queued waypoints and starts walking. Update then
 * steps position and scale toward the target every frame. On arrival it takes the next point added
 * by WalkAddQueue, or stops and clears the walk animation bool. The TalkDelayed methods are polled
 * each frame: the first call starts a clip, and each call returns what IsThisClipEnded reports for
 * it, with IdleTalking set to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	private class WalkQueue
	{
		public Vector2 targetPosition;

		public string pointName;
	}

	public delegate void OnAnimationEvent();

	public PlayerType playerType;

	public Vector3 defaultPlayerSize;

	public float walkSpeed = 4.5f;

	public Animator animPlayer;

	/// <summary>
	/// Waypoints added after a Walk call, consumed first to last.
	/// </summary>
	private List<WalkQueue> list_WalkQueue = new List<WalkQueue>();

	[HideInInspector]
	public float points;

	[HideInInspector]
	public Animator playerAnim;

	private WalkAnimType currentWalkAnimType;

	private int playerScore;

	private int wayHash;

	private bool walkNow;

	private Vector2 targetPosition;

	private Vector2 targetPlayerSize;

	/// <summary>
	/// Set only by the scaling Walk overload; the other overloads keep the previous value.
	/// </summary>
	private float distanseForScale;

	/// <summary>
	/// 0 means no clip has been started, and the TalkDelayed methods play a new clip only then.
	/// </summary>
	private int soundHash;

	private bool amITalkingSomethingNow;

	public static event OnAnimationEvent OnAnimationEnded;

	private void Awake()
	{
		playerAnim = GetComponent<Animator>();
		defaultPlayerSize = base.transform.localScale;
		animPlayer = GetComponent<Animator>();
		if (playerType == PlayerType.other)
		{
			// Only PlayerType.other characters get a random animation rate, re-rolled every 3 to 5
			// seconds because the integer RandomRange excludes its maximum.
			animPlayer.speed = Random.RandomRange(0.6f, 1.5f);
			StartCoroutine(ChangeAnimRandomSpeedOtherChars());
		}
	}

	private IEnumerator ChangeAnimRandomSpeedOtherChars()
	{
		while (true)
		{
			animPlayer.speed = Random.RandomRange(0.6f, 1.5f);
			yield return new WaitForSeconds((float)Random.RandomRange(3, 6));
		}
	}

	private void Update()
	{
		if (walkNow)
		{
			animPlayer.SetBool(currentWalkAnimType.ToString(), value: true);
			base.transform.position = Vector2.MoveTowards(base.transform.position, new Vector2(targetPosition.x, targetPosition.y), Time.deltaTime * walkSpeed);
			// Scale moves Time.deltaTime / distanseForScale per frame. After a 10-unit scaling
			// walk that is 0.1 scale units per second, independent of walkSpeed. When
			// distanseForScale is 0 the step is infinite and the scale snaps at once.
			base.transform.localScale = Vector2.MoveTowards(base.transform.localScale, targetPlayerSize, Time.deltaTime / distanseForScale);
			// Exact zero is reached because MoveTowards lands on the target once it is within one
			// step.
			if (Vector2.Distance(base.transform.position, targetPosition) == 0f)
			{
				if (list_WalkQueue.Count > 0)
				{
					targetPosition = list_WalkQueue[0].targetPosition;
					// Turns the sprite toward each new leg as the leg starts.
					AutoSetDirection(targetPosition);
					list_WalkQueue.RemoveAt(0);
				}
				else
				{
					walkNow = false;
					animPlayer.SetBool(currentWalkAnimType.ToString(), value: false);
				}
			}
		}
	}

	public void Walk(string _pointName)
	{
		targetPlayerSize = defaultPlayerSize;
		targetPosition = GameObject.Find(_pointName).transform.position;
		AutoSetDirection(targetPosition);
		// Because the queue is cleared here, WalkAddQueue points must be added after this call,
		// not before.
		list_WalkQueue.Clear();
		walkNow = true;
	}

	public void Walk(string _pointName, float _targetScale)
	{
		targetPlayerSize = new Vector2(defaultPlayerSize.x * _targetScale, defaultPlayerSize.y * _targetScale);
		targetPosition = GameObject.Find(_pointName).transform.position;
		distanseForScale = Vector2.Distance(base.transform.position, targetPosition);
		AutoSetDirection(targetPosition);
		list_WalkQueue.Clear();
		walkNow = true;
	}

	public void Walk(Vector2 _targetPos)
	{
		targetPlayerSize = defaultPlayerSize;
		targetPosition = _targetPos;
		AutoSetDirection(targetPosition);
		list_WalkQueue.Clear();
		walkNow = true;
	}

	public void Walk(float _Xdistance)
	{
		targetPlayerSize = defaultPlayerSize;
		targetPosition = new Vector2(base.transform.position.x + _Xdistance, base.transform.position.y);
		AutoSetDirection(targetPosition);
		list_WalkQueue.Clear();
		walkNow = true;
	}

	public void Walk(float _Xdistance, float _Ydistance)
	{
		targetPlayerSize = defaultPlayerSize;
		targetPosition = new Vector2(base.transform.position.x + _Xdistance, base.transform.position.y + _Ydistance);
		AutoSetDirection(targetPosition);
		list_WalkQueue.Clear();
		walkNow = true;
	}

	public void WalkAddQueue(string _pointName)
	{
		WalkQueue walkQueue = new WalkQueue();
		Transform transform = GameObject.Find(_pointName).transform;
		walkQueue.targetPosition = transform.position;
		walkQueue.pointName = transform.name;
		list_WalkQueue.Add(walkQueue);
	}

	public void WalkStop(WalkDirection _direction)
	{
		if (_direction == WalkDirection.left)
		{
			base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
		else if (_direction == WalkDirection.right)
		{
			base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (_direction == WalkDirection.inverse)
		{
			// Flips by the current y angle: 0 becomes 180, and anything else becomes 0.
			if (base.transform.rotation.eulerAngles.y == 0f)
			{
				base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			}
			else
			{
				base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
		}
		walkNow = false;
		animPlayer.SetBool(currentWalkAnimType.ToString(), value: false);
	}

	public bool WalkCheck()
	{
		return walkNow;
	}

	public void WalkSetWalkAnimType(WalkAnimType _wat)
	{
		currentWalkAnimType = _wat;
	}

	private void AutoSetDirection(Vector2 _targetPosition)
	{
		if (base.transform.position.x < _targetPosition.x)
		{
			base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else
		{
			base.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
	}

	public bool CheckAnim(string _animNameCompare)
	{
		// True only once the state named _animNameCompare on layer 0 has played past its end
		// (normalizedTime above 1) and no transition is running.
		if (animPlayer.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f && !animPlayer.IsInTransition(0) && animPlayer.GetCurrentAnimatorStateInfo(0).shortNameHash == Animator.StringToHash(_animNameCompare))
		{
			return true;
		}
		return false;
	}

	public bool TalkDelayed(string _clipName)
	{
		if (soundHash == 0)
		{
			soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName);
			amITalkingSomethingNow = true;
		}
		if (SoundEffectsController.IsThisClipEnded(soundHash))
		{
			animPlayer.SetBool("IdleTalking", value: true);
			return true;
		}
		animPlayer.SetBool("IdleTalking", value: false);
		// The reset lets the next call start a fresh clip, so a caller looping while this returns
		// true can chain lines on the same character.
		soundHash = 0;
		return false;
	}

	public bool TalkDelayed(string _clipName, bool isStrongNameEqual)
	{
		if (soundHash == 0)
		{
			soundHash = SoundEffectsController.Play_By_Name_Delayed(_clipName, isStrongNameEqual);
		}
		if (SoundEffectsController.IsThisClipEnded(soundHash))
		{
			animPlayer.SetBool("IdleTalking", value: true);
			return true;
		}
		animPlayer.SetBool("IdleTalking", value: false);
		soundHash = 0;
		return false;
	}

	public bool TalkDelayed_RandomPhrase(string[] _clipName, bool isStrongNameEqual)
	{
		if (soundHash == 0)
		{
			// Passes the whole name array and the match flag on; SoundEffectsController decides
			// which clip plays.
			soundHash = SoundEffectsController.StopAnd_Play_By_Name_Random(_clipName, isStrongNameEqual);
		}
		if (SoundEffectsController.IsThisClipEnded(soundHash))
		{
			animPlayer.SetBool("IdleTalking", value: true);
			return true;
		}
		animPlayer.SetBool("IdleTalking", value: false);
		soundHash = 0;
		return false;
	}

	public void StopTalking()
	{
		// Stops sound through StopAll rather than by this character's soundHash.
		SoundEffectsController.StopAll();
		animPlayer.SetBool("IdleTalking", value: false);
		soundHash = 0;
		print("StopTalking => " + SoundEffectsController.list_PlayQueue.Count);
		amITalkingSomethingNow = false;
	}

	public void Sit()
	{
		animPlayer.SetBool("sitIdle", value: true);
	}

	public void CallAnimEnded()
	{
		// Invokes the static event directly, so a subscriber must exist before this runs.
		PlayerController.OnAnimationEnded();
	}
}
