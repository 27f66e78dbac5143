/*
 * Shows the requested food on a tray by enabling the sprite of the first FoodSet with that type
 * and giving it a short punch-scale.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;
// ReSharper disable once CheckNamespace

public class PersonTray : MonoBehaviour
{
    [SerializeField] private List<FoodSet> _foodSets = new List<FoodSet>();

    public void Activate(Food type)
    {
	    var foodSet = _foodSets.First(f => f.type == type);
        foodSet._sprRenderer.enabled = true;
        foodSet._sprRenderer.transform.DOPunchScale(-Vector3.one * 0.2f, 0.3f,10,1);
    }
}
