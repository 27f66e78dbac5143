/*
 * A family member's suitcase in the old scenes. Move sends it to a named point or after a
 * transform at moveSpeed units a second; MoveCheck is true until it arrives or StopMove halts it.
 * At the old X-ray (Scene5) it lays its things out under the scene's ItemSpawn (SpawnItems),
 * shows them on the screen (ShowBags), shows the asked one in its tip (ShowTip) and removes them
 * (DestroyItems). On the baggage carousel (Scene8) it carries the carousel's flags: riding a
 * conveyor (moveIt), held at a member or a panda (wait), taken by a panda (taken), and the green and
 * red outlines.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bag : MonoBehaviour
{
    public PlayerType type;

    public float moveSpeed = 1f;

    public bool moveIt;

    public bool wait;

    public bool taken;

    public GameObject outlineGreen;

    public GameObject outlineRed;

    // the things packed in this bag, laid out by SpawnItems
    public GameObject[] itemPrefabs;

    public SpriteRenderer tip;

    public List<GameObject> items = new List<GameObject>();

    private Transform target;

    private bool moving;

    private void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * moveSpeed);
            if (transform.position == target.position)
            {
                moving = false;
            }
        }
    }

    public void Move(string _pointName)
    {
        Move(GameObject.Find(_pointName).transform);
    }

    public void Move(Transform _target)
    {
        target = _target;
        moving = true;
    }

    public bool MoveCheck()
    {
        return moving;
    }

    public void StopMove()
    {
        moving = false;
    }

    public void SpawnItems()
    {
        Transform spawn = FindObjectOfType<ItemSpawn>().transform;
        foreach (GameObject prefab in itemPrefabs)
        {
            GameObject item = Instantiate(prefab, spawn);
            item.SetActive(false);
            items.Add(item);
        }
    }

    public void ShowBags()
    {
        foreach (GameObject item in items)
        {
            item.SetActive(true);
        }
    }

    public void ShowTip(Items _item)
    {
        foreach (GameObject item in items)
        {
            if (item.GetComponent<DragGame_Child>().item == _item)
            {
                tip.sprite = item.GetComponent<SpriteRenderer>().sprite;
                tip.gameObject.SetActive(true);
            }
        }
    }

    public void DestroyItems()
    {
        foreach (GameObject item in items)
        {
            Destroy(item);
        }
        items.Clear();
        tip.gameObject.SetActive(false);
    }
}
