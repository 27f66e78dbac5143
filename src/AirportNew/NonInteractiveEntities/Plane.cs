/*
 * Moves this GameObject's transform with DOTween, either toward a world position or along the X
 * axis over a given duration, optionally running a callback when the tween completes.
 */
using AirportNew.CommonInterfaces;
using AirportNew.PrimitiveTypesInWrappers.Airport;

using DG.Tweening;

using UnityEngine;

namespace AirportNew.NonInteractiveEntities
{
    public class Plane : MonoBehaviour, IMovable
    {
        public void Move(float time, Vector3 target)
        {
            // The tween is not kept; it runs on its own over the following frames and this call
            // returns immediately.
            _ = transform.DOMove(target, time);
        }

        public void Move(float time, Vector3 target, TweenCallback action)
        {
            _ = transform.DOMove(target, time).OnComplete(action);
        }

        public void MoveX(float time, float targetX)
        {
            // Only the X coordinate is tweened; Y and Z keep their current values.
            _ = transform.DOMoveX(targetX, time);
        }

        public void MoveX(float time, float targetX, TweenCallback action)
        {
            _ = transform.DOMoveX(targetX, time).OnComplete(action);
        }
    }
}
