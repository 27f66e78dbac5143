// Stand-in for DOTween (DG.Tweening): the DO* shortcut extensions on Unity components.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // A tween from the getter's value when it starts (after any delay) to end.
        internal static Tweener Make<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            return new Tweener(target, duration) { startup = () => start = get(), apply = f => set(lerp(start, end, f)) };
        }

        static Tweener V(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snap = false)
            => Make(target, get, set, end, duration, (a, b, f) =>
            {
                var v = Vector3.LerpUnclamped(a, b, f);
                return snap ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
            });

        static Tweener F(object target, Func<float> get, Action<float> set, float end, float duration)
            => Make(target, get, set, end, duration, (a, b, f) => a + (b - a) * f);

        static Tweener Fade(object target, Func<Color> get, Action<Color> set, float end, float duration)
            => F(target, () => get().a, a => { var c = get(); c.a = a; set(c); }, end, duration);

        // Moves by offset(start, f) from the value at start; ends back at the start value.
        static Tweener Wobble(Transform t, float duration, Func<Vector3[]> build, Func<Vector3[], float, Vector3> offset)
        {
            Vector3 start = default; Vector3[] pts = null;
            return new Tweener(t, duration, Ease.Linear)
            {
                startup = () => { start = t.localScale; pts = build(); },
                apply = f => t.localScale = start + offset(pts, f)
            };
        }

        static Tweener Rotate(Transform t, Vector3 end, float duration, bool local)
        {
            Vector3 start = default, delta = default;
            return new Tweener(t, duration)
            {
                startup = () =>
                {
                    start = local ? t.localEulerAngles : t.eulerAngles;
                    Func<float, float, float> d = (a, b) => ((b - a) % 360 + 540) % 360 - 180;
                    delta = new Vector3(d(start.x, end.x), d(start.y, end.y), d(start.z, end.z));
                },
                apply = f => { var e = start + delta * f; if (local) t.localEulerAngles = e; else t.eulerAngles = e; }
            };
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false)
            => V(t, () => t.position, v => t.position = v, end, duration, snapping);

        public static Tweener DOMoveX(this Transform t, float end, float duration, bool snapping = false)
            => F(t, () => t.position.x, x => { var p = t.position; p.x = snapping ? MathF.Round(x) : x; t.position = p; }, end, duration);

        public static Tweener DOMoveY(this Transform t, float end, float duration)
            => F(t, () => t.position.y, y => { var p = t.position; p.y = y; t.position = p; }, end, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false)
            => V(t, () => t.localPosition, v => t.localPosition = v, end, duration, snapping);

        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
            => V(t, () => t.localScale, v => t.localScale = v, end, duration);

        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);

        public static Tweener DORotate(this Transform t, Vector3 end, float duration) => Rotate(t, end, duration, false);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration) => Rotate(t, end, duration, true);

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float duration, bool snapping = false)
            => V(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, duration, snapping);

        public static Tweener DOOrthoSize(this Camera c, float end, float duration)
            => F(c, () => c.orthographicSize, x => c.orthographicSize = x, end, duration);

        public static Tweener DOFade(this SpriteRenderer r, float end, float duration) => Fade(r, () => r.color, c => r.color = c, end, duration);
        public static Tweener DOFade(this Image r, float end, float duration) => Fade(r, () => r.color, c => r.color = c, end, duration);
        public static Tweener DOFade(this CanvasGroup g, float end, float duration) => F(g, () => g.alpha, a => g.alpha = a, end, duration);

        public static Tweener DOColor(this Image r, Color end, float duration)
            => Make(r, () => r.color, c => r.color = c, end, duration,
                (a, b, f) => new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f));

        // Swings vibrato half-waves along punch, shrinking to nothing; the backswing is scaled by elasticity.
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
            => Wobble(t, duration, () => null, (_, f) =>
            {
                float s = MathF.Sin(f * MathF.PI * vibrato);
                return punch * ((s < 0 ? s * elasticity : s) * (1 - f));
            });

        // Passes through vibrato random points within strength (randomness 0 = plain back-and-forth), fading out.
        public static Tweener DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato, float randomness)
            => Wobble(t, duration, () =>
            {
                int n = Math.Max(vibrato, 1);
                float r = Math.Clamp(randomness / 180, 0, 1);
                var pts = new Vector3[n + 2];
                for (int k = 1; k <= n; k++)
                {
                    float decay = 1 - (k - 1f) / n, sign = (k & 1) == 1 ? 1 : -1;
                    Func<float, float> c = s => s * decay * (sign * (1 - r) + Random.Range(-1f, 1f) * r);
                    pts[k] = new Vector3(c(strength.x), c(strength.y), c(strength.z));
                }
                return pts;
            }, (pts, f) =>
            {
                float p = f * (pts.Length - 1);
                int i = Math.Min((int)p, pts.Length - 2);
                return Vector3.LerpUnclamped(pts[i], pts[i + 1], p - i);
            });

        public static Tweener DOShakeScale(this Transform t, float duration, float strength, int vibrato, float randomness)
            => t.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness);

        // Straight segments from the current local position through the points (back to the start if closePath is set).
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType)
        {
            // The pathType argument is ignored, so a CatmullRom path is walked as straight
            // segments between the points, unlike DOTween, which draws a curve through them.
            var tw = new TweenerCore<Vector3, Path, PathOptions>(t, duration);
            tw.startup = () => tw.endValue = new Path(t.localPosition, path, tw.plugOptions.closePath);
            tw.apply = f => t.localPosition = tw.endValue.At(f);
            return tw;
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (var t in DOTween.tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, target)) { t.DoKill(complete); n++; }
            return n;
        }
    }
}
