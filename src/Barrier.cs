/*
 * Shows or hides an obstacle's circle by switching its SpriteRenderer on and off, so the renderer
 * must be assigned.
 */
using UnityEngine;

public class Barrier : MonoBehaviour
{
    public SpriteRenderer sprite;
    public float killDdistance = 0.5f;

    public void showCircle()
    {
        sprite.enabled = true;
    }

    public void hideCircle()
    {
        sprite.enabled = false;
    }
}
