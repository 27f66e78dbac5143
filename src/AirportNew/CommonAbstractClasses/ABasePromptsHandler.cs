/*
 * Plain, non-MonoBehaviour base for prompt handlers that holds the handled element, a tween and
 * two scales. Subclasses implement choosing the element and starting or stopping the prompts.
 */
using AirportNew.CommonInterfaces;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.CommonAbstractClasses
{
    public abstract class ABasePromptsHandler : IInteractingElement, IPromptsHandler
    {
        protected AInteractingElement _item;
        protected Tweener _tweener;
        protected Vector3 _originalScale;
        protected Vector3 endScaleValue;

        public abstract void SetCloudToHandle(AInteractingElement item);
        public abstract void StartShowPrompts();
        public abstract void StopShowPrompts();
    }

}
