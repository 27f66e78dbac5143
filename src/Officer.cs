/*
 * Spawns a random bug prefab at the spawn point, then detaches, shrinks and drops it on release.
 */
using UnityEngine;

public class Officer : MonoBehaviour
{
    public Transform spawnPoint;
    public Animator anim;
    public GameObject[] bugs;
    GameObject bug;

    public void FindBug()
    {
        bug = Instantiate(bugs[Random.Range(0, bugs.Length)]);
        bug.transform.parent = spawnPoint;
        bug.transform.localPosition = Vector3.zero;
    }

    public void Release()
    {
        // FindBug must run first, since this uses the bug it created.
        bug.transform.parent = null;
        bug.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        bug.GetComponent<Bug>().DropBug();
    }
}
