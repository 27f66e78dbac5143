/*
 * Fades this object's SpriteRenderer to full transparency over timeToTween, which is one second.
 * GetTimeToFade returns that same value, and both depend on Awake having cached the renderer.
 */
using AirportEnums;
using DG.Tweening;
using UnityEngine;

namespace XRay
{
    public class ItemInBagOnTable : MonoBehaviour
    {
        #region Script Parameters
        private const float timeToTween = 1f;

        private SpriteRenderer image;

        #endregion

        #region Constructor methods
        private void Awake()
        {
            image = GetComponent<SpriteRenderer>();
        }
        #endregion

        public void FadeCommonItem()
        {
            this.image.DOFade(0, timeToTween);
        }

        public float GetTimeToFade() => timeToTween;
    }
}
