/*
 * Plays the opening scripted scene. Awake finds the four characters by name, and Start sets their
 * sort order, starts Process and calls ShowSmallBanner(false). Process seats the children and
 * waits 1.2 s. It then sends Papa walking to Target_Papa while he speaks, holds the ticket
 * animation bool during his second line, lets Pepa answer, and switches to Scene2.
 */
using System.Collections;
using FenveFen;
using UnityEngine;

public class Scene1 : MonoBehaviour
{
	private PlayerController pepaController;

	private PlayerController georgeController;

	private PlayerController mamaController;

	private PlayerController papaController;

	private void Awake()
	{
		pepaController = GameObject.Find("Pepa").GetComponent<PlayerController>();
		georgeController = GameObject.Find("George").GetComponent<PlayerController>();
		mamaController = GameObject.Find("Hippo_mama").GetComponent<PlayerController>();
		papaController = GameObject.Find("Hippo_papa").GetComponent<PlayerController>();
	}

	private void Start()
	{
		InitLayers();
		StartCoroutine(Process());
		ManagerGoogle.Instance.ShowSmallBanner(false);
	}

	public void DestroyItemsDelayed()
	{
		// Expects a SoundMusicController in the scene; with none, FindObjectOfType returns null
		// and the .gameObject access throws.
		Object.Destroy(Object.FindObjectOfType<SoundMusicController>().gameObject);
	}

	private void InitLayers()
	{
		StaticParams.SetOrderInLayer("Hippo_mama", 20);
		StaticParams.SetOrderInLayer("Hippo_papa", 40);
		StaticParams.SetOrderInLayer("George", 60);
		StaticParams.SetOrderInLayer("Pepa", 80);
		StaticParams.SetOrderInLayer("blue car", 100);
	}

	private IEnumerator Process()
	{
		pepaController.animPlayer.SetBool("sitIdle", value: true);
		georgeController.animPlayer.SetBool("sitIdle", value: true);
		pepaController.animPlayer.Play("idle_sit");
		georgeController.animPlayer.Play("idle_sit");
		yield return new WaitForSeconds(1.2f);
		mamaController.animPlayer.Play("idle");
		papaController.animPlayer.Play("walk_talk_footOUT");
		papaController.Walk("Target_Papa");
		// Each line loops while TalkDelayed returns true, one frame per pass. Its false return
		// resets soundHash, which lets Papa's second line start on the same controller.
		while (papaController.TalkDelayed("Today I bought a lottery", isStrongNameEqual: false))
		{
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.5f);
		papaController.animPlayer.SetBool("ticket", value: true);
		papaController.animPlayer.Play("ticket");
		while (papaController.TalkDelayed("Who check what we won", isStrongNameEqual: false))
		{
			yield return new WaitForEndOfFrame();
		}
		papaController.animPlayer.SetBool("ticket", value: false);
		yield return new WaitForSeconds(0.5f);
		while (pepaController.TalkDelayed("Can I check", isStrongNameEqual: false))
		{
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.5f);
		SceneLoader.Instance.SwitchToScene(Scenes.Scene2);
	}
}
