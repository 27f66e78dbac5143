/*
 * Plays the main menu intro. Start looks up the four family characters by object name, sets their
 * sprite sort order back to front, and starts Process. Process makes all four run to their own
 * waypoints at walkSpeed 8 with a 0.6 run rate, then sets move so that Update slides this object
 * toward (0, 0, -10) at speed. The coroutine waits frame by frame until Update clears move on
 * arrival, and only then plays the canvas menu animation, so the menu waits on the slide and not
 * on the characters.
 */
using FenveFen;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private PlayerController pepaController;

	private PlayerController georgeController;

	private PlayerController mamaController;

	private PlayerController papaController;

	public float speed;

	private Vector3 targetPos;

	private bool move;

	public GameObject canvas;

	private void Awake()
	{
		// -1 is SleepTimeout.NeverSleep, so the screen stays on while the menu is idle.
		Screen.sleepTimeout = -1;
	}

	private void Start()
	{
		targetPos = new Vector3(0f, 0f, -10f);
		pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
		georgeController = GameObject.Find("George").GetComponent<PlayerController>();
		mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
		papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
		InitLayers();
		StartCoroutine(Process());
	}

	private void InitLayers()
	{
		StaticParams.SetOrderInLayer("Hippo_mama", 20);
		StaticParams.SetOrderInLayer("Hippo_papa", 40);
		StaticParams.SetOrderInLayer("George", 60);
		StaticParams.SetOrderInLayer("Pepa", 80);
	}

	private System.Collections.IEnumerator Process()
	{
		papaController.walkSpeed = 8f;
		mamaController.walkSpeed = 8f;
		pepaController.walkSpeed = 8f;
		georgeController.walkSpeed = 8f;
		papaController.animPlayer.SetFloat("RunSpeed", 0.6f);
		mamaController.animPlayer.SetFloat("RunSpeed", 0.6f);
		pepaController.animPlayer.SetFloat("RunSpeed", 0.6f);
		georgeController.animPlayer.SetFloat("RunSpeed", 0.6f);
		papaController.WalkSetWalkAnimType(WalkAnimType.Run);
		mamaController.WalkSetWalkAnimType(WalkAnimType.Run);
		pepaController.WalkSetWalkAnimType(WalkAnimType.Run);
		georgeController.WalkSetWalkAnimType(WalkAnimType.Run);
		pepaController.Walk("PepaWayPoint");
		georgeController.Walk("GeorgeWayPoint");
		papaController.Walk("PapaWayPoint");
		mamaController.Walk("MamaWayPoint");
		move = true;
		while (move)
		{
			yield return new WaitForEndOfFrame();
		}
		canvas.GetComponent<Animator>().Play("MenuAnimationNew");
	}

	private void Update()
	{
		if (move)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, targetPos, speed * Time.deltaTime);
			// Exact equality is reached because MoveTowards returns the target itself once it is
			// within one step.
			if (base.transform.position == targetPos)
			{
				move = false;
			}
		}
	}
}
