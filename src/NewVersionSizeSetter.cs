/*
 * Size table keyed by item and shadow sprite names: twenty-six items, each with a "Shadow" twin of
 * identical size, plus the ten forbidden entries, for 62 keys in total.
 */
using UnityEngine;

public class NewVersionSizeSetter : ASizeSetter
{
	public NewVersionSizeSetter()
	{
	}

	public override Vector2 GetSizeOfCommonItem(string name)
	{
		// A direct indexer lookup, so a name not in the table throws KeyNotFoundException rather
		// than returning a default size. Keys are compared exactly with the default comparer, so
		// sprite names must match character for character, including case.
		return item[name];
	}

	protected override void SetSize()
	{
		// Sizes are width by height, e.g. "phone" is 50 wide and 91 tall; "suit" at 100 by 100 is
		// the largest.
		item.Add("sunglasses", new Vector2(87, 76));
		item.Add("suit", new Vector2(100, 100));
		item.Add("passports", new Vector2(82, 86));
		item.Add("camera", new Vector2(88, 89));
		item.Add("alarmСlock", new Vector2(84, 89));
		item.Add("newspaper", new Vector2(94, 94));
		item.Add("dress", new Vector2(87, 94));
		item.Add("shoes", new Vector2(91, 70));
		item.Add("necklace", new Vector2(91, 70));
		item.Add("towel", new Vector2(80, 70));
		item.Add("binoculars", new Vector2(86, 78));
		item.Add("laptop", new Vector2(90, 84));
		item.Add("hat", new Vector2(93, 59));
		item.Add("swimsuit", new Vector2(61, 90));
		item.Add("panama", new Vector2(86, 69));
		item.Add("phone", new Vector2(50, 91));
		item.Add("markers", new Vector2(58, 86));
		item.Add("bear", new Vector2(66, 92));
		item.Add("rubberRing", new Vector2(86, 73));
		item.Add("ball", new Vector2(81, 83));
		item.Add("umbrella", new Vector2(94, 61));
		item.Add("notebook", new Vector2(82, 78));
		item.Add("shorts", new Vector2(85, 81));
		item.Add("toyСar", new Vector2(88, 66));
		item.Add("ship", new Vector2(89, 78));
		item.Add("shovel", new Vector2(81, 72));

		// Mirrors the block above entry for entry, so looking up "phoneShadow" returns the same 50
		// by 91 as "phone".
		item.Add("sunglassesShadow", new Vector2(87, 76));
		item.Add("suitShadow", new Vector2(100, 100));
		item.Add("passportsShadow", new Vector2(82, 86));
		item.Add("cameraShadow", new Vector2(88, 89));
		item.Add("alarmСlockShadow", new Vector2(84, 89));
		item.Add("newspaperShadow", new Vector2(94, 94));
		item.Add("dressShadow", new Vector2(87, 94));
		item.Add("shoesShadow", new Vector2(91, 70));
		item.Add("necklaceShadow", new Vector2(91, 70));
		item.Add("towelShadow", new Vector2(80, 70));
		item.Add("binocularsShadow", new Vector2(86, 78));
		item.Add("laptopShadow", new Vector2(90, 84));
		item.Add("hatShadow", new Vector2(93, 59));
		item.Add("swimsuitShadow", new Vector2(61, 90));
		item.Add("panamaShadow", new Vector2(86, 69));
		item.Add("phoneShadow", new Vector2(50, 91));
		item.Add("markersShadow", new Vector2(58, 86));
		item.Add("bearShadow", new Vector2(66, 92));
		item.Add("rubberRingShadow", new Vector2(86, 73));
		item.Add("ballShadow", new Vector2(81, 83));
		item.Add("umbrellaShadow", new Vector2(94, 61));
		item.Add("notebookShadow", new Vector2(82, 78));
		item.Add("shortsShadow", new Vector2(85, 81));
		item.Add("toyСarShadow", new Vector2(88, 66));
		item.Add("shipShadow", new Vector2(89, 78));
		item.Add("shovelShadow", new Vector2(81, 72));

		// Added last. None of the forbidden names appears above, so no key is added twice and the
		// constructor does not throw.
		FillForbidden();
	}
}
