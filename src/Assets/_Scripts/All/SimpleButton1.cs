/*
 * Shrinks an object by ten percent of its starting scale while the mouse hovers over it and grows
 * it back on exit, easing each change in a coroutine. A shared lock flag records the hover state.
 * Each coroutine stops once the flag no longer matches it, so a shrink and a grow never run
 * together.
 */
using System.Collections;
using UnityEngine;

namespace Assets._Scripts.All
{
    public class SimpleButton1 : MonoBehaviour
    {
        private const int Speed = 3;

        private bool _mouseOverLock;
        /// <summary>
        /// This is ten percent of the starting x and y scale. Its z is 0, so the depth scale never
        /// changes.
        /// </summary>
        private Vector3 _scleOffset;
        private Vector3 _startScale;

        void Start()
        {
            _scleOffset = new Vector3(0.1f * transform.localScale.x, 0.1f * transform.localScale.y);
            _startScale = transform.localScale;
        }

        void OnMouseOver()
        {
            // OnMouseOver fires every frame during a hover, and the lock limits it to one
            // coroutine per hover.
            if (_mouseOverLock)
                return;

            _mouseOverLock = true;
            StartCoroutine(_OnMouseOver());
        }

        private IEnumerator _OnMouseOver()
        {
            var target = _startScale - _scleOffset;

            while (Vector3.Distance(transform.localScale, target) > 0.01f)
            {
                if (!_mouseOverLock)
                    yield break;

                // Each frame covers 3 × deltaTime of the remaining gap, so the motion slows near
                // the target and stops within 0.01 of it.
                transform.localScale = Vector3.Lerp(transform.localScale, target, Speed * Time.deltaTime);
                yield return null;
            }
        }

        void OnMouseExit()
        {
            if (!_mouseOverLock)
                return;

            _mouseOverLock = false;
            StartCoroutine(_OnMouseExit());
        }

        private IEnumerator _OnMouseExit()
        {
            var target = _startScale;

            while (Vector3.Distance(transform.localScale, target) > 0.01f)
            {
                if (_mouseOverLock)
                    yield break;

                transform.localScale = Vector3.Lerp(transform.localScale, target, Speed * Time.deltaTime);
                yield return null;
            }
        }
    }
}
