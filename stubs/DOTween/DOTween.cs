// Stand-in for DOTween (DG.Tweening): the tween manager driven by a hidden runner object, DOVirtual, and the tween settings/control extensions.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Each tween goes into one list that a runner object steps every frame, and inactive tweens
    /// are dropped after each pass. The runner is made on the first Add and kept across scenes.
    /// </summary>
    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenRunner runner;

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                // First tween, or the runner went with Engine.Reset: tweens from before are gone too.
                Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            tweens.Add(t);
        }

        internal static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target is UnityEngine.Object o && o == null) t.DoKill(false);
                else t.Step(t.independent ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => ShortcutExtensions.Make(null, () => getter(), x => setter(x), endValue, duration, (a, b, f) => a + (b - a) * f);

        public static Sequence Sequence() => new Sequence();

        /// <summary>
        /// The destroy argument is ignored in this stub, unlike DOTween, where true also destroys
        /// its object and resets its initialization.
        /// </summary>
        public static void Clear(bool destroy = false)
        {
            foreach (var t in tweens) t.active = t.playing = false;
            tweens.Clear();
        }
    }

    internal class DOTweenRunner : MonoBehaviour
    {
        void Update() => DOTween.Update();
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
            => new Tweener(null, delay) { onStepComplete = callback, independent = ignoreTimeScale };

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
            => new Tweener(null, duration) { apply = f => onVirtualUpdate(from + (to - from) * f) };
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween { t.autoKill = autoKill; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.onPause = action; return t; }

        // -1 loops forever; 0 counts as 1.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            t.loopType = loopType;
            return t;
        }

        /// <summary>
        /// Only loops, delay and callbacks are copied here, unlike DOTween, whose SetAs also
        /// applies the ease and the other settings a TweenParams holds.
        /// </summary>
        public static T SetAs<T>(this T t, TweenParams p) where T : Tween
        {
            t.SetLoops(p.loops, p.loopType).delay = p.delay;
            t.onStart = p.onStart; t.onUpdate = p.onUpdate; t.onComplete = p.onComplete;
            t.onStepComplete = p.onStepComplete; t.onPause = p.onPause;
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> SetOptions(this TweenerCore<Vector3, Path, PathOptions> t, bool closePath)
        {
            t.plugOptions.closePath = closePath;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);
        public static bool IsActive(this Tween t) => t != null && t.active;

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active && t.playing) { t.playing = false; t.onPause?.Invoke(); }
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isComplete) t.playing = true;
            return t;
        }

        public static CustomYieldInstruction WaitForElapsedLoops(this Tween t, int elapsedLoops)
            => new Wait(() => t.active && t.completedLoops < elapsedLoops);

        class Wait : CustomYieldInstruction
        {
            readonly Func<bool> f;
            public Wait(Func<bool> f) { this.f = f; }
            public override bool keepWaiting => f();
        }
    }
}
