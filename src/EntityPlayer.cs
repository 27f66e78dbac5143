/*
 * A family member who wants clothes: EntityController hands it one wanted item per body part
 * (null when none was left for it).
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityPlayer : MonoBehaviour
{
	public List<Entity> list_wantedEntities = new List<Entity>();

	public void AddWantedEntedEntity(Entity entity)
	{
		if (entity != null)
			list_wantedEntities.Add(entity);
	}
}
