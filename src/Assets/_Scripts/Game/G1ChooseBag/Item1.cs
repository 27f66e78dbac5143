/*
 * A draggable item with a color and form factor, whose flags record whether it is on the conveyor
 * and fits the quest. Select and UnSelect grow it by 10% or shrink it back through one shared
 * coroutine handle, so starting either one stops the other. GoTo and ToBag ease it to a target
 * with its collider off, so it cannot be raycast mid-flight.
 */
using System.Collections;
using UnityEngine;
using Assets._Scripts.All;

namespace Assets._Scripts.Game.G1ChooseBag
{
    public class Item1 : MonoBehaviour
    {
        public Colors Color;
        public FormFactor FormFactor;
        public bool IsOnConveyor = false;
        public bool IsCorrectItem = false;
        private Vector3 _deltaScale;
        private Vector3 _startScale;
        private Coroutine _scaling;
        protected BoxCollider ButtonCollider;
        protected readonly int Speed = 5;
        /// <summary>
        /// Target for ToBag; nothing in this class assigns it.
        /// </summary>
        public Vector3 PosInBug { get; set; }

        protected virtual void Start()
        {
            ButtonCollider = gameObject.GetComponent<BoxCollider>();
            // Captured once from the initial scale: a 1×1×1 item grows to 1.1×1.1×1.1 when
            // selected.
            _deltaScale = transform.localScale * .1f;
            _startScale = transform.localScale;
        }
        
        public virtual void Select()
        {
            if (_scaling != null) StopCoroutine(_scaling);
            _scaling = StartCoroutine(_Select());
        }

        protected virtual IEnumerator _Select()
        {
            var targetScale = _startScale + _deltaScale;

            // Each frame covers Speed × deltaTime of the remaining gap, for example 5 × 0.02 = 0.1
            // at 50 fps. LerpUnclamped lets that factor exceed 1 on a frame longer than 0.2 s. The
            // final assignment snaps away the leftover under 0.01.
            while (Vector3.Distance(transform.localScale, targetScale) > 0.01f)
            {
                transform.localScale =
                    Vector3.LerpUnclamped(transform.localScale, targetScale, Speed * Time.deltaTime);
                yield return null;
            }

            transform.localScale = targetScale;
        }

        public virtual void UnSelect()
        {
            if (_scaling != null) StopCoroutine(_scaling);
            _scaling = StartCoroutine(_UnSelect());
        }

        protected virtual IEnumerator _UnSelect()
        {
            var targetScale = _startScale;

            while (Vector3.Distance(transform.localScale, targetScale) > 0.01f)
            {
                transform.localScale =
                    Vector3.LerpUnclamped(transform.localScale, targetScale, Speed * Time.deltaTime);
                yield return null;
            }

            transform.localScale = targetScale;
        }

        public virtual void GoTo(Vector3 position)
        {
            StartCoroutine(_GoBack(position));
        }

        protected virtual IEnumerator _GoBack(Vector3 position)
        {
            // Disabling the collider keeps the controller's raycast from picking the item while it
            // moves.
            ButtonCollider.enabled = false;
            while (Vector3.Distance(transform.position, position) > 0.01f)
            {
                transform.position = Vector3.Lerp(transform.position, position, Speed * Time.deltaTime);
                yield return null;
            }

            transform.position = position;
            ButtonCollider.enabled = true;
        }

        public virtual void ToBag()
        {
            StartCoroutine(_ToBag());

        }

        protected virtual IEnumerator _ToBag()
        {
            ButtonCollider.enabled = false;
            while (Vector3.Distance(transform.position, PosInBug) > 0.01f)
            {
                transform.position = Vector3.Lerp(transform.position, PosInBug, Speed * Time.deltaTime);
                yield return null;
            }

            transform.position = PosInBug;
            ButtonCollider.enabled = true;
        }
    }
}
