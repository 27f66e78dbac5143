using AirportNew.AirportEnums.FeedPassengersMiniGameEnum;
using AirportNew.CommonInterfaces;
using AirportNew.GamesInsidePlane.PassengersSeatingMiniGame;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    /// <summary>
    /// Class represent cloud notification
    /// </summary>
    public abstract class AFP_PromptObject : MonoBehaviour, IAwakable, IPointerDownHandler, IPromptableObject
    {
        /// <summary>
        /// Sprite renderer of cloud object
        /// </summary>
        [SerializeField]
        protected SpriteRenderer _sprite;
        /// <summary>
        /// Sprite renderer of cloud item object
        /// </summary>
        [SerializeField]
        protected SpriteRenderer _wishItem;
        /// <summary>
        /// Varible wich contains behaviour
        /// </summary>
        protected IBehavioral _behaviour;
        /// <summary>
        /// Active element
        /// </summary>
        protected AFPClickElement _activeElement;
        /// <summary>
        /// varible that contain start scale
        /// </summary>
        protected Vector3 _startScale;
        /// <summary>
        /// Varible that contains time to scale
        /// </summary>
        protected float _timeToScale;
        /// <summary>
        /// Is can tap on it
        /// </summary>
        protected bool _isCanTap;

        /// <summary>
        /// Show behaviour
        /// </summary>
        public abstract void ShowPrompts();
        /// <summary>
        /// Show behaviour.
        /// </summary>
        /// <param name="detector"></param>
        public abstract void ShowPrompts(bool detector);
        /// <summary>
        /// Stop behaviour
        /// </summary>
        public abstract void StopShowPrompts();
        public virtual void OnAwake()
        {
            _startScale = transform.localScale;
            _timeToScale = 1;
            _isCanTap = true;
        }
        /// <summary>
        /// If tap on cloud, sender request
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (_isCanTap)
            {
                GetComponent<Animator>().SetTrigger("Idle");
                ChangeScaleWithComplete(Vector3.zero);
                _activeElement.OnPointerDown(eventData);
            }
        }
        /// <summary>
        /// Set active element, passenger
        /// </summary>
        /// <param name="element"></param>
        public void SetActiveElement(AFPClickElement element)
        {
            _activeElement = element;
        }
        /// <summary>
        /// Set scale to zero (0,0,0)
        /// </summary>
        public void SetScaleToZero()
        {
            transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Get start scale
        /// </summary>
        /// <returns></returns>
        public Vector3 GetStartScale()
        {
            return _startScale;
        }

        /// <summary>
        /// Change scale from now scale to target
        /// </summary>
        /// <param name="scale"></param>
        public void ChangeScale(Vector3 scale)
        {
            transform.DOScale(scale, _timeToScale);
        }

        /// <summary>
        /// Change scale from now scale to target with on complete actoin
        /// </summary>
        /// <param name="scale"></param>
        public void ChangeScaleWithComplete(Vector3 scale)
        {
            transform.DOScale(scale, _timeToScale).OnComplete(OnCompleteScaleFromMeth);
        }
        /// <summary>
        /// Change scale from new scale to target with on complete actoin
        /// </summary>
        /// <param name="scale"></param>
        public void ChangeScaleWithCompleteTurnOn(Vector3 scale)
        {
            _wishItem.sprite = _activeElement.GetSpriteOfWish();
            transform.DOScale(scale, _timeToScale).OnComplete(OnCompleteScaleFromTurnOn);
        }
        /// <summary>
        /// Change scale from new scale to target with target Action
        /// </summary>
        /// <param name="scale"></param>
        public void ChangeScale(Vector3 scale, TweenCallback action)
        {
            transform.DOScale(scale, _timeToScale).OnComplete(action);
        }

        /// <summary>
        /// On complete event from change scale
        /// </summary>
        private void OnCompleteScaleFromMeth()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// On complete event 2 from change scale
        /// </summary>
        private void OnCompleteScaleFromTurnOn()
        {
            GetComponent<Animator>().SetTrigger("Trill");
        }
    }
    /// <summary>
    /// Cloud prompts object with controller
    /// </summary>
    public class FP_CloudPromptObject : AFP_PromptObject
    {

        public FP_CloudPromptObject()
        {

        }
        public override void OnAwake()
        {
            base.OnAwake();
            _behaviour = new ScaleBehaviour(transform, _startScale);
        }

        public override void ShowPrompts()
        {
            _behaviour.StartExecuteBehaviour();
        }
        public override void ShowPrompts(bool detector)
        {
            (_behaviour as ScaleBehaviour).SetDetector(detector);
            _behaviour.StartExecuteBehaviour();
        }

        public override void StopShowPrompts()
        {
            _behaviour.StopExecuteBehaviour();
        }

    }
}
