/*
 * Tracks item ids in a list. IsHaveActiveItem changes only when CheckIsHaveActiveItem runs after
 * AddId or RemoveId; RemoveId drops one copy of a duplicate id.
 */
using System.Collections.Generic;
using UnityEngine;


public class IsActiveItemInside : MonoBehaviour
{
    public bool IsHaveActiveItem = false;

    List<int> itemsId;

    void Awake()
    {
        itemsId = new List<int>();
    }

    public void AddId(int id)
    {
        itemsId.Add(id);
    }

    public void RemoveId(int id)
    {
        itemsId.Remove(id);
    }

    public void CheckIsHaveActiveItem()
    {
        if (itemsId.Count == 0)
        {
            IsHaveActiveItem = false;
        }
        else
        {
            IsHaveActiveItem = true;
        }
    }

}
