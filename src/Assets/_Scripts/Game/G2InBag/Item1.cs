/*
 * Packing item that records its starting scale on Awake. It glides back to a given local position
 * with its collider off so it can't be tapped mid-move, and when put in the bag it jumps to local
 * origin and leaves the conveyor.
 */
using Assets._Scripts.Game.G1ChooseBag;
using System.Collections;
using UnityEngine;

namespace Assets._Scripts.Game.G2InBag
{
    internal class Item1 : Assets._Scripts.Game.G1ChooseBag.Item1
    {
        public int SpriteId;

        public UnityEngine.Vector3 StartScale { get; private set; }

        private void Awake()
        {
            StartScale = transform.localScale;
        }

        protected override IEnumerator _GoBack(UnityEngine.Vector3 position)
        {
            Debug.Log("_GoBack");
            ButtonCollider.enabled = false;
            while (UnityEngine.Vector3.Distance(transform.localPosition, position) > .01f)
            {
                // Each frame covers a Speed*deltaTime fraction of the remaining gap, so the item
                // slows near the end; the loop stops within 0.01 and the next line snaps it
                // exactly.
                transform.localPosition = UnityEngine.Vector3.Lerp(
                    transform.localPosition,
                    position,
                    Speed * Time.deltaTime);
                yield return null;
            }
            transform.localPosition = position;
            ButtonCollider.enabled = true;
        }
        public override void ToBag()
        {
            transform.localPosition = Vector3.zero;
            IsOnConveyor = false;
        }
    }
}
