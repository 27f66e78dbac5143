/*
 * Makes a sprite item clickable. Each click raises OnMouseBDown and plays a punch-scale effect.
 * The collider starts disabled, so owners must enable it to accept clicks.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ItemBase : MonoBehaviour {

    [SerializeField]
    private SpriteRenderer _sprRenderer;

    private BoxCollider2D coll;

    public event Action OnMouseBDown;

    /// <summary>
    /// Effect is subscribed here, so it runs before any handlers added later.
    /// </summary>
    private void Awake() {
        coll = GetComponent<BoxCollider2D>();
        OnMouseBDown += Effect;
    }

    private void Start() { ActiveCollider(false); }

    public void OnMouseDown() { if (OnMouseBDown != null) OnMouseBDown(); }

    private void Effect() {
        // Completes any running tween first, so repeated clicks don't stack scale changes.
        transform.DOKill(true);
        transform.DOPunchScale(new Vector2(-0.1f, -0.1f), 0.3f, 10, 1);
    }

    public void ActiveCollider(bool enabled) { coll.enabled = enabled; }

    public Sprite GetSprite() { return _sprRenderer.sprite; }
}
