/*
 * Base MonoBehaviour for characters: Awake caches the Animator and creates a StateController bound
 * to this object, and ChangeStateBehaviour forwards state switches to that controller. The Move
 * and MoveX overloads start linear DOTween moves of the transform. Each move stores its tween in
 * _tweener, so subclasses can only reach the most recently started tween.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;
using AirportNew.HelperScriptsCommonToAllGameScenes;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.Character
{
    public abstract class ACharacter : MonoBehaviour, IMovable, IStateChangable
    {
        public Passanger personType;
        public SpriteRenderer paket;
        protected Animator _animatorOfCharacter;
        protected StateController _stateController;
        /// <summary>
        /// Holds the tween from the latest Move or MoveX call; each new move overwrites this
        /// reference.
        /// </summary>
        protected Tweener _tweener;
        protected bool _isFacingRight;
        protected float _speedOfMoving;

        /// <summary>
        /// Overrides call base.Awake first so the Animator and StateController exist before the
        /// subclass's own setup.
        /// </summary>
        protected virtual void Awake()
        {
            _animatorOfCharacter = gameObject.GetComponent<Animator>();
            _stateController = new StateController(this);
        }

        public bool IsFacingRight()
        {
            return _isFacingRight;
        }

        public void ChangeStateBehaviour(AirportEnums.States.StateEnum state)
        {
            _stateController.ChangeState(state);
        }

        public float GetSpeedOfMoving()
        {
            return _speedOfMoving;
        }

        public Animator GetAnimator()
        {
            return _animatorOfCharacter;
        }

        public virtual void Move(float time, Vector3 target)
        {
            // time is the duration in seconds; Ease.Linear keeps the speed constant over the whole
            // path.
            _tweener = transform.DOMove(target, time).SetEase(Ease.Linear);
        }

        public virtual void MoveX(float time, float targetX)
        {
            _tweener = transform.DOMoveX(targetX, time).SetEase(Ease.Linear);
        }

        public virtual void Move(float time, Vector3 target, TweenCallback action)
        {
            // action runs once, when the tween completes.
            _tweener = transform.DOMove(target, time).SetEase(Ease.Linear).OnComplete(action);
        }

        public virtual void MoveX(float time, float targetX, TweenCallback action)
        {
            _tweener = transform.DOMoveX(targetX, time).SetEase(Ease.Linear).OnComplete(action);
        }
    }
}
