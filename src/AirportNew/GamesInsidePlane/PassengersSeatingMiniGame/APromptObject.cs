/*
 * Tappable hint objects for the seating mini-game. APromptObject records its starting scale in
 * OnAwake, tints its sprite through ColorSetterHandler, forwards the first tap or automatic click
 * to the element set with SetActiveElement, and leaves showing and hiding to an IBehavioral chosen
 * by each subclass. CloudPromptObject chooses ScaleBehaviour and adds DOTween scale changes.
 * OnAwake must run before SetColor, SetScaleToZero or any tap, because it creates the color
 * setter, records the scale and enables tapping.
 */
using DG.Tweening;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using AirportEnums;
    using CommonInterfaces;

    public abstract class APromptObject : MonoBehaviour, IAwakable, IPointerDownHandler, IColorSettable,
                                          IPromptableObject
    {
        [SerializeField]
        protected SpriteRenderer _sprite;


        protected IBehavioral _behaviour;


        protected ColorsEnum _color;


        protected ColorSetterHandler _colorSetter;


        protected APassengerSeatingMiniGameClickElement
            _activeElement;
        

        protected Vector3 _startScale;
        /// <summary>
        /// Duration of the ChangeScale tweens; nothing here assigns it, so it stays 0 unless a
        /// derived type sets it.
        /// </summary>
        protected float _timeToScale;


        protected bool _isCanTap;


        protected APromptObject()
        {
        }


        public virtual void OnAwake()
        {
            _colorSetter = new ColorSetterHandler();

            // Must be read before any SetScaleToZero call, because zeroing first would make
            // GetStartScale and the behaviour's target scale zero.
            _startScale = transform.localScale;

            _isCanTap = true;
        }


        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (_isCanTap)
            {
                _activeElement.OnPointerDown(eventData);
                // Cleared after forwarding, so one OnAwake allows only one forwarded tap or
                // automatic click in total.
                _isCanTap = false;
            }
        }

        
        public virtual void ClickAutomatic()
        {
            if (_isCanTap)
            {
                _activeElement.ClickAutomatic();
                _isCanTap = false;
            }
        }


        public void SetActiveElement(
            APassengerSeatingMiniGameClickElement element)
        {
            _activeElement = element;
        }


        public void SetColor(ColorsEnum color)
        {
            _colorSetter.SetSpriteRender(_sprite);
            _colorSetter.SetColor(color);
            _color = color;
        }


        public ColorsEnum GetColor()
        {
            return _color;
        }


        public void SetScaleToZero()
        {
            transform.localScale = Vector3.zero;
        }
        
        public Vector3 GetStartScale()
        {
            return _startScale;
        }

        
        public abstract void ShowPrompts();
        
        
        public abstract void ShowPrompts(bool detector);

        
        public abstract void StopShowPrompts();
    }


    public class CloudPromptObject : APromptObject
    {
        public CloudPromptObject()
        {
        }


        public override void OnAwake()
        {
            base.OnAwake();

            _behaviour = new ScaleBehaviour(transform, _startScale);
        }


        public void ChangeScale(Vector3 scale)
        {
            transform.DOScale(scale, _timeToScale);
        }

        
        public void ChangeScale(Vector3 scale, TweenCallback action)
        {
            transform.DOScale(scale, _timeToScale).OnComplete(action);
        }
        

        public override void ShowPrompts()
        {
            _behaviour.StartExecuteBehaviour();
        }


        /// <summary>
        /// The cast relies on OnAwake having created a ScaleBehaviour; with any other behaviour it
        /// gives null and the call throws.
        /// </summary>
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
