// Stand-in for DOTween (DG.Tweening): tween, tweener, sequence, settings and path types, with real timing, loops and eases.
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public enum Ease { Linear, InSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCirc, InOutBack }
    public enum LoopType { Restart, Yoyo }
    public enum PathType { Linear, CatmullRom }

    public abstract class Tween
    {
        public float timeScale = 1;
        internal object target;
        internal float duration, delay, elapsedDelay, position;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease;
        internal bool active = true, playing = true, autoKill = true, independent, started, isComplete;
        internal TweenCallback onStart, onUpdate, onComplete, onStepComplete, onPause;

        internal Tween(object target, float duration, Ease ease)
        {
            this.target = target; this.duration = duration; this.ease = ease;
            DOTween.Add(this);
        }

        internal virtual void Startup() { }
        internal abstract void Render(float t);
        internal float Span => delay + duration * (loops < 0 ? 1 : loops);

        // Places the tween at pos seconds after its delay (all loops) and fires the callbacks that this passes.
        internal void Goto(float pos)
        {
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            bool done = loops >= 0 && pos >= duration * loops;
            int loop; float t;
            if (done) { loop = loops - 1; t = duration; pos = duration * loops; }
            else if (duration <= 0) { loop = 0; t = 0; }
            else { loop = (int)(pos / duration); t = pos - loop * duration; }
            position = pos;
            Render(loopType == LoopType.Yoyo && (loop & 1) == 1 ? duration - t : t);
            onUpdate?.Invoke();
            int steps = done ? loops : loop;
            if (steps < completedLoops) completedLoops = steps;
            while (completedLoops < steps) { completedLoops++; onStepComplete?.Invoke(); }
            if (done != isComplete) { isComplete = done; if (done) onComplete?.Invoke(); }
        }

        internal void Step(float dt)
        {
            if (!active || !playing) return;
            dt *= timeScale;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
            }
            Goto(position + dt);
            if (!isComplete || !active) return;
            playing = false;
            if (autoKill) active = false; else onPause?.Invoke();
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete && loops >= 0 && !isComplete) Goto(duration * loops);
            active = playing = false;
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener(object target, float duration, Ease ease = Ease.OutQuad) : base(target, duration, ease) { }

        internal override void Startup() => startup?.Invoke();

        internal override void Render(float t)
        {
            // A destroyed Unity target only makes this stub skip the setter, so the tween keeps
            // its timing and still fires its callbacks. DOTween in its default safe mode instead
            // kills a tween whose target has been destroyed.
            if (target is UnityEngine.Object o && o == null) return;
            apply?.Invoke(EaseManager.Evaluate(ease, duration > 0 ? t / duration : 1));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();

        internal Sequence() : base(null, 0, Ease.Linear) { }

        // Plays t at the same time as the tween added before it (with Join alone, all start at 0).
        public Sequence Join(Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add(t);
            duration = Math.Max(duration, t.Span);
            return this;
        }

        internal override void Render(float t)
        {
            float e = duration > 0 ? EaseManager.Evaluate(ease, t / duration) * duration : t;
            foreach (var tw in items)
            {
                float local = e - tw.delay;
                if (local < 0 && !tw.started) continue;
                tw.Goto(Math.Clamp(local, 0, tw.Span - tw.delay));
            }
        }
    }

    public class TweenParams
    {
        internal int loops = 1;
        internal LoopType loopType;
        internal float delay;
        internal TweenCallback onStart, onUpdate, onComplete, onStepComplete, onPause;

        public TweenParams SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }
        public TweenParams SetDelay(float delay) { this.delay = delay; return this; }
        public TweenParams OnStart(TweenCallback a) { onStart = a; return this; }
        public TweenParams OnUpdate(TweenCallback a) { onUpdate = a; return this; }
        public TweenParams OnComplete(TweenCallback a) { onComplete = a; return this; }
        public TweenParams OnStepComplete(TweenCallback a) { onStepComplete = a; return this; }
        public TweenParams OnPause(TweenCallback a) { onPause = a; return this; }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TOptions> : Tweener
    {
        public T2 endValue;
        public TOptions plugOptions;
        internal TweenerCore(object target, float duration) : base(target, duration) { }
    }
}

namespace DG.Tweening.Core.Easing
{
    internal static class EaseManager
    {
        internal static float Evaluate(Ease e, float p)
        {
            const float c1 = 1.70158f, c2 = c1 * 1.525f;
            switch (e)
            {
                case Ease.InSine: return 1 - MathF.Cos(p * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * p) - 1) / 2;
                case Ease.InQuad: return p * p;
                case Ease.OutQuad: return 1 - (1 - p) * (1 - p);
                case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : 1 - (2 - 2 * p) * (2 - 2 * p) / 2;
                case Ease.InCubic: return p * p * p;
                case Ease.OutCirc: return MathF.Sqrt(1 - (p - 1) * (p - 1));
                case Ease.InOutBack:
                    return p < 0.5f
                        ? 4 * p * p * ((c2 + 1) * 2 * p - c2) / 2
                        : ((2 * p - 2) * (2 * p - 2) * ((c2 + 1) * (2 * p - 2) + c2) + 2) / 2;
                default: return p;
            }
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions { public bool closePath; }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // Straight segments between the points, walked at constant speed.
    public class Path
    {
        readonly List<Vector3> pts = new List<Vector3>();
        readonly List<float> dist = new List<float>();

        internal Path(Vector3 start, Vector3[] wps, bool close)
        {
            pts.Add(start); pts.AddRange(wps);
            if (close) pts.Add(start);
            dist.Add(0);
            for (int i = 1; i < pts.Count; i++) dist.Add(dist[i - 1] + Vector3.Distance(pts[i - 1], pts[i]));
        }

        internal Vector3 At(float f)
        {
            float d = f * dist[dist.Count - 1];
            for (int i = 1; i < pts.Count; i++)
                if (d <= dist[i] || i == pts.Count - 1)
                {
                    float len = dist[i] - dist[i - 1];
                    return Vector3.LerpUnclamped(pts[i - 1], pts[i], len > 0 ? (d - dist[i - 1]) / len : 1);
                }
            return pts[0];
        }
    }
}
