/*
 * Holds a name-to-size table of item pictures, which the constructor fills through the subclass's
 * SetSize override. FillForbidden adds the shared forbidden entries.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ASizeSetter : XRay.ISizeSetter1
{
	protected Dictionary<string, Vector2> item;

	public ASizeSetter()
	{
		item = new Dictionary<string, Vector2>();
		// Runs the derived override from the base constructor, after the dictionary exists.
		// Dictionary.Add throws on a repeated key, so the same name must never be added twice.
		SetSize();
	}


	protected abstract void SetSize(); 


	public abstract Vector2 GetSizeOfCommonItem(string name);

	protected void FillForbidden()
	{
		// Each shadow shares its item's size, e.g. "pistoleShadow" and "pistole" are both 86 by
		// 60.
		item.Add("saberShadow", new Vector2(75,81));
		item.Add("pistoleShadow", new Vector2(86,60));
		item.Add("bottleShadow", new Vector2(43,92));
		item.Add("lizardShadow", new Vector2(90,87));
		item.Add("parrotShadow", new Vector2(90,87));

		item.Add("saberOfPirat", new Vector2(75,81));
		item.Add("pistole", new Vector2(86,60));
		item.Add("bottleThree", new Vector2(43,92));
		item.Add("lizard", new Vector2(90,87));
		item.Add("parrot", new Vector2(90,87));
	}
}
