/*
 * One piece of the ground seen below the plane: it moves along X to the end point and starts again from
 * where it stood (teleported back), over and over, as the clouds do.
 */
using DG.Tweening;
using UnityEngine;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public class BackgroundEarthElement : MonoBehaviour, IAwakable
    {
        [SerializeField]
        private float _timeToMove;

        public void OnAwake()
        {
        }

        public void MoveX(Vector3 endOfMove)
        {
            transform.DOMoveX(endOfMove.x, _timeToMove)
                .SetLoops(-1, LoopType.Restart)
                .SetEase(Ease.Linear);
        }
    }
}
