/*
 * Pulses a prompted item between its own scale and 0.8 in an endless yoyo tween of 0.5 s per leg.
 * On stop it kills the loop where it is and eases the item back to the scale captured in
 * SetCloudToHandle, which therefore has to be called before StartShowPrompts.
 */
using AirportNew.CommonAbstractClasses;
using DG.Tweening;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    public class PromptsHandlerDutyFreeMiniGameInShop : ABasePromptsHandler
    {
        private const float timeToScale = 0.5f;
        public PromptsHandlerDutyFreeMiniGameInShop() : base()
        {
            endScaleValue = new Vector3(0.8f, 0.8f, 0.8f);
        }

        public override void SetCloudToHandle(AInteractingElement item)
        {
            _item = item;
            SetBaseScaleOfItemToPrompt();
        }

        public override void StartShowPrompts()
        {
            _tweener = _item.transform.DOScale(endScaleValue, timeToScale).SetLoops(-1, LoopType.Yoyo);
        }

        public override void StopShowPrompts()
        {
            // false means the tween is not jumped to its end before being killed.
            _tweener.Kill(false);
            SetScaleOfItemItemToPromptToBase();
        }

        private void SetBaseScaleOfItemToPrompt()
        {
            _originalScale = _item.transform.localScale;
        }

        private void SetScaleOfItemItemToPromptToBase()
        {
            _item.transform.DOScale(_originalScale, timeToScale).SetEase(Ease.Linear);
        }
    }
}
