/*
 * One place on the baggage carousel (Scene8) that carries at most one bag (addedObject). Move sends
 * it to a named point, MoveAddQueue adds the next points, and MoveCheck is true until the last is
 * reached. There the bag it carries leaves it, free to be put on a conveyor again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Conveyor : MonoBehaviour
{
    public float moveSpeed = 1f;

    public GameObject addedObject;

    private List<Transform> list_MoveQueue = new List<Transform>();

    private Transform target;

    private bool moving;

    private void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, Time.deltaTime * moveSpeed);
            if (transform.position == target.position)
            {
                if (list_MoveQueue.Count > 0)
                {
                    target = list_MoveQueue[0];
                    list_MoveQueue.RemoveAt(0);
                }
                else
                {
                    moving = false;
                    if (addedObject)
                    {
                        addedObject.GetComponent<Bag>().moveIt = false;
                        addedObject.transform.parent = null;
                        addedObject = null;
                    }
                }
            }
        }
    }

    public void Move(string _pointName)
    {
        target = GameObject.Find(_pointName).transform;
        list_MoveQueue.Clear();
        moving = true;
    }

    public void MoveAddQueue(string _pointName)
    {
        list_MoveQueue.Add(GameObject.Find(_pointName).transform);
    }

    public bool MoveCheck()
    {
        return moving;
    }
}
