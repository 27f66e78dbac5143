/*
 * Spreads a row of child sprites across the screen width by scaling their local x positions,
 * assuming the camera is centered on x = 0.
 */
using System.Linq;
using UnityEngine;

namespace Assets._Scripts.All
{
    class Placement1 : MonoBehaviour
    {
        private SpriteRenderer[] _childs;
        public float Offset;

        void Start()
        {
            _childs = new SpriteRenderer[transform.childCount];
            for (var i = 0; i < transform.childCount; i++)
                _childs[i] = transform.GetChild(i).GetComponent<SpriteRenderer>();


            // The screen origin maps to the left edge, so twice its negated x is the full visible
            // width, less Offset on each side.
            var widthScreen =
                -Camera.main.ScreenToWorldPoint(Vector3.zero).x * 2 - 2 * Offset;
            var widthSprite =
                _childs.Sum(c => c.sprite.bounds.size.x);

            if (widthSprite > widthScreen)
                return;

            // Example: 10 free units and sprites 5 units wide give scale 2, which moves a child at
            // x = 1.5 to x = 3. Y is kept and z becomes 0.
            var scale = widthScreen / widthSprite;

            foreach (var c in _childs.Select(c => c.transform))
                c.localPosition = new Vector3(c.localPosition.x * scale, c.localPosition.y);
        }
    }
}
