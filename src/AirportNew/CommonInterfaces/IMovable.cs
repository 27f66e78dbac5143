/*
 * DOTween-based movement contract: a move to a full Vector3 or along X only, over a given time,
 * each with an overload that also takes a TweenCallback action.
 */
using DG.Tweening;
using UnityEngine;

namespace AirportNew.CommonInterfaces
{
    public interface IMovable
    {
        void Move(float time, Vector3 target);
        void MoveX(float time, float targetX);
        void Move(float time, Vector3 target, TweenCallback action);
        void MoveX(float time, float targetX, TweenCallback action);
    }
}
