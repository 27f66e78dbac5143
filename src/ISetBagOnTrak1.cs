/*
 * Interface with one method that sets the current bag.
 */
using UnityEngine;

public interface ISetBagOnTrak1 
{
    void SetCurrentBag();
}
