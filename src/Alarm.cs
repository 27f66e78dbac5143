/*
 * Shows or hides an alarm that the player can click once each time it is activated. ActivateAlarm
 * turns on the object and its collider and lights the last lamp for the harmful case or the first
 * lamp otherwise. Deactivating turns every lamp off. A click raises OnMouseBDown, plays a
 * punch-scale, and disables the collider again.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class Alarm : MonoBehaviour
{
    [SerializeField]
    private CircleCollider2D coll;
    [SerializeField]
    private List<GameObject> _listLamps = new List<GameObject>();

    public event Action OnMouseBDown;

    private void Awake()
    {
        // The collider stays off until ActivateAlarm(true) turns it on, so no click registers
        // before activation.
        coll.enabled = false;
    }

    public void OnMouseDown()
    {
        OnMouseBDown?.Invoke();
        Effect();
    }

    private void Effect()
    {
        // DOKill(true) completes any running tween first, so repeated punches start from the
        // resting scale instead of stacking.
        transform.DOKill(true);
        transform.DOPunchScale(new Vector2(-.1f, -.1f), 0.3f, 10, 1);
        coll.enabled = false;
    }

    public void ActivateAlarm(bool enabled, bool isVeryHarmfull)
    {
        gameObject.SetActive(enabled);
        coll.enabled = enabled;
        if (enabled)
        {
            if (isVeryHarmfull)
            {
                _listLamps.Last().SetActive(true);
            }
            else
            {
                _listLamps.First().SetActive(true);
            }
        }
        else
        {
            foreach (GameObject l in _listLamps)
            {
                l.SetActive(false);
            }
        }
    }
}
