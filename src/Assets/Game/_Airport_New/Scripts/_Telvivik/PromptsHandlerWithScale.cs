/*
 * Pulsing prompt for a UI Image. ExecutePrompts loops a scale tween between the starting scale and
 * a scale 0.1 larger on x and y. StopPrompts kills that tween, and SetCurrentState tweens the
 * image back to the starting scale.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using XRay;
using Button = UnityEngine.UI.Button;

namespace Assets.Game._Airport_New.Scripts._Telvivik
{
    class PromptsHandlerWithScale : APromptsHandler
    {
        private const float timeToScaleToGreen = 0.5f;
        private const float timeToScaleToBack = 0.5f;
        private Image image;
        private Vector3 scaleGreen;
        private Vector3 currentStartScale;

        public PromptsHandlerWithScale(Image image)
        {
            InitVariables(image);
        }

        void InitVariables(Image image)
        {
            this.image = image;
            currentStartScale = image.GetComponent<RectTransform>().localScale;
            // For example, a start scale of (1, 1, 1) gives (1.1, 1.1, 1).
            scaleGreen = new Vector3(currentStartScale.x + 0.1f, currentStartScale.y + 0.1f, currentStartScale.z);
        }

        public override void ExecutePrompts()
        {
            // A loop count of -1 repeats forever, and Yoyo plays each loop forward and then back.
            tweener = image.GetComponent<RectTransform>().DOScale(scaleGreen, timeToScaleToGreen).SetLoops(-1, LoopType.Yoyo);
        }

        public override void StopPrompts()
        {
            // Killing the tween leaves the image at whatever scale it had reached, so
            // SetCurrentState is needed to restore it.
            tweener.Kill();
        }

        public override void SetCurrentState()
        {
            image.GetComponent<RectTransform>().DOScale(currentStartScale, timeToScaleToBack);
        }
    }
}
