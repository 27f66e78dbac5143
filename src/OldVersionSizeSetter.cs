/*
 * Size table for numbered sprites: "obj x-ray_N" and "obj_N" for N from 0 to 24, each pair sharing
 * one size, plus the forbidden entries.
 */
using UnityEngine;

public class OldVersionSizeSetter : ASizeSetter
{

	public OldVersionSizeSetter()
	{
	}

	public override Vector2 GetSizeOfCommonItem(string name)
	{
		// Throws KeyNotFoundException for any name outside the table, such as an index above 24.
		return item[name];
	}

	protected override void SetSize()
	{
		// Sizes repeat across numbers (0 and 5, 8 and 9, 23 and 24), which is allowed because only
		// keys must be unique.
		item.Add("obj x-ray_0", new Vector2(96, 78));
		item.Add("obj x-ray_1", new Vector2(51, 98));
		item.Add("obj x-ray_2", new Vector2(67, 94));
		item.Add("obj x-ray_3", new Vector2(84, 87));
		item.Add("obj x-ray_4", new Vector2(80, 82));
		item.Add("obj x-ray_5", new Vector2(96, 78));
		item.Add("obj x-ray_6", new Vector2(87, 85));
		item.Add("obj x-ray_7", new Vector2(77, 88));
		item.Add("obj x-ray_8", new Vector2(67, 79));
		item.Add("obj x-ray_9", new Vector2(67, 79));
		item.Add("obj x-ray_10", new Vector2(108, 57));
		item.Add("obj x-ray_11", new Vector2(84, 50));
		item.Add("obj x-ray_12", new Vector2(90, 45));
		item.Add("obj x-ray_13", new Vector2(61, 98));
		item.Add("obj x-ray_14", new Vector2(77, 78));
		item.Add("obj x-ray_15", new Vector2(121, 56));
		item.Add("obj x-ray_16", new Vector2(48, 83));
		item.Add("obj x-ray_17", new Vector2(68, 90));
		item.Add("obj x-ray_18", new Vector2(71, 78));
		item.Add("obj x-ray_19", new Vector2(86, 90));
		item.Add("obj x-ray_20", new Vector2(85, 76));
		item.Add("obj x-ray_21", new Vector2(70, 76));
		item.Add("obj x-ray_22", new Vector2(99, 76));
		item.Add("obj x-ray_23", new Vector2(95, 50));
		item.Add("obj x-ray_24", new Vector2(95, 50));
		// Same sizes as the block above, by number: "obj x-ray_15" and "obj_15" are both 121 by
		// 56.
		item.Add("obj_0", new Vector2(96, 78));
		item.Add("obj_1", new Vector2(51, 98));
		item.Add("obj_2", new Vector2(67, 94));
		item.Add("obj_3", new Vector2(84, 87));
		item.Add("obj_4", new Vector2(80, 82));
		item.Add("obj_5", new Vector2(96, 78));
		item.Add("obj_6", new Vector2(87, 85));
		item.Add("obj_7", new Vector2(77, 88));
		item.Add("obj_8", new Vector2(67, 79));
		item.Add("obj_9", new Vector2(67, 79));
		item.Add("obj_10", new Vector2(108, 57));
		item.Add("obj_11", new Vector2(84, 50));
		item.Add("obj_12", new Vector2(90, 45));
		item.Add("obj_13", new Vector2(61, 98));
		item.Add("obj_14", new Vector2(77, 78));
		item.Add("obj_15", new Vector2(121, 56));
		item.Add("obj_16", new Vector2(48, 83));
		item.Add("obj_17", new Vector2(68, 90));
		item.Add("obj_18", new Vector2(71, 78));
		item.Add("obj_19", new Vector2(86, 90));
		item.Add("obj_20", new Vector2(85, 76));
		item.Add("obj_21", new Vector2(70, 76));
		item.Add("obj_22", new Vector2(99, 76));
		item.Add("obj_23", new Vector2(95, 50));
		item.Add("obj_24", new Vector2(95, 50));

		// The forbidden names differ from every numbered key, so these adds cannot collide.
		FillForbidden();
		
	}
	
}
