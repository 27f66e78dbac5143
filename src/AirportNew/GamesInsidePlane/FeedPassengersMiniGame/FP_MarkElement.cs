using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonInterfaces;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Base give like dislike mark show behaviour
    /// </summary>
    public abstract class AFP_MarkElement : MonoBehaviour, IAwakable
    {
        /// <summary>
        /// Variable that contains start pos
        /// </summary>
        protected Vector3 _startPos;
        /// <summary>
        /// Variable that contains target
        /// </summary>
        protected Vector3 _target;
        /// <summary>
        /// Variable that contains time to move
        /// </summary>
        protected float _timeToMove;
        /// <summary>
        /// OnAwake method
        /// </summary>
        public abstract void OnAwake();
        /// <summary>
        /// Move mark from start to target
        /// </summary>
        public void MoveElement()
        {
            transform.DOMove(_target, _timeToMove).OnComplete(OnCompleteMove).SetDelay(0.3f);
        }

        /// <summary>
        /// Call wwhen complete movement
        /// </summary>
        protected void OnCompleteMove()
        {
            gameObject.SetActive(false);
            transform.position = _startPos;
        }
    }
    /// <summary>
    /// Mark dislike
    /// </summary>
    public class FP_DisLike : AFP_MarkElement
    {
        public FP_DisLike()
        {
        }

        public override void OnAwake()
        {
            _startPos = transform.position;
            _target = new Vector3(_startPos.x, -0.94f, 0);
            _timeToMove = 1.4f;
        }


    }
    /// <summary>
    /// Mark like
    /// </summary>
    public class FP_Like : AFP_MarkElement
    {
        public FP_Like()
        {
        }

        public override void OnAwake()
        {
            _startPos = transform.position;
            _target = new Vector3(_startPos.x, 1.6f, 0);
            _timeToMove = 1.4f;
        }
    }
}
