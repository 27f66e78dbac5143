/*
 * Fills a UI panel with item buttons for one wish: the needed item set plus random sets of other
 * distinct types, shuffled, each a new copy of the inventoryItem prefab under this object.
 * SetAllItemsSet must supply the sets before CreateSet runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AirportNew.AirportEnums;
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class InventoryController : MonoBehaviour {
    private List<ItemSet> _allItemSets = new List<ItemSet>();

    private List<InventoryItem> _currentItemSets = new List<InventoryItem>();

    [SerializeField]
    private InventoryItem inventoryItem;

    [SerializeField]
    private int _countItems;

    /// <summary>
    /// Needs a set of type needItem, since First throws if none exists, and at least _countItems
    /// distinct types for the distinct-type loop to finish.
    /// </summary>
    public void CreateSet(HarmfulItem needItem) {
        ClearInventory();
        Activate(true);
        var toBeAdded = new List<ItemSet>();
        toBeAdded.Add(_allItemSets.Where(item => item.type == needItem).First());
        for (var i = 0; i < _countItems - 1; i++) {
            var set = _allItemSets[Random.Range(0, _allItemSets.Count)];
            while (toBeAdded.Any(s => s.type == set.type))
                set = _allItemSets[Random.Range(0, _allItemSets.Count)];
            toBeAdded.Add(set);
        }

        toBeAdded = toBeAdded.Shuffle();

        for (var i = 0; i < toBeAdded.Count; i++) {
            var item = Instantiate(inventoryItem);
            item.transform.SetParent(gameObject.transform);
            item.transform.localScale = Vector3.one;
            item.SetSprite(toBeAdded[i].sprite);
            item.SetType(toBeAdded[i].type);
            _currentItemSets.Add(item);
        }
    }

    /// <summary>
    /// Hiding also clears the items, so a closed inventory holds no stale buttons.
    /// </summary>
    public void Activate(bool enabled) {
        if(!enabled)
        ClearInventory();
        gameObject.SetActive(enabled);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old children remain briefly while new
    /// ones are added.
    /// </summary>
    private void ClearInventory() {
        _currentItemSets.Clear();
        foreach (Transform child in gameObject.transform) {
            Destroy(child.gameObject);
        }
    }

	/// <summary>
	/// Returns the live list, so callers see later clears and additions.
	/// </summary>
	public List<InventoryItem> GetCurrentItemSets()
    {
        return _currentItemSets;
    }


    public void SetAllItemsSet(List<ItemSet> set)
    {
        _allItemSets = set;
    }
}
