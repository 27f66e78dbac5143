/*
 * Base for sprite items that record their world position and parent on Awake, so they can snap
 * back and let subclasses handle leaving a slot.
 */
using UnityEngine;


public abstract class AGameItem : MonoBehaviour
{
    protected Transform baseParent;
    protected Vector3 startPositionOnShell;
    protected SpriteRenderer sprite;

    protected virtual void Awake()
    {
        startPositionOnShell = transform.position;
        baseParent = transform.parent;
        sprite = GetComponent<SpriteRenderer>();
    }

   /// <summary>
   /// Restores only the world position recorded at Awake, not the parent.
   /// </summary>
   public void GoToStartPostiongOnShell()
    {
        transform.position = startPositionOnShell;
    }

    public abstract void LogicOfBagItemGoOutFromSlot();

}
