// Stand-in for UnityEngine (Unity engine): Animator, AnimatorStateInfo, AnimatorClipInfo, AnimationClip,
// StateMachineBehaviour, legacy Animation. There is no controller data: a state is entered
// by Play, its length (default 1 s) and behaviours are given by the host or a test (AddBehaviour,
// SetStateLength, not Unity API). Play takes effect at the animator's next update, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state, float length, float normalizedTime)
        {
            this.state = state;
            this.length = length;
            this.normalizedTime = normalizedTime;
        }
        public float length { get; }
        public float normalizedTime { get; }
        public int shortNameHash => Animator.StringToHash(state ?? "");
        public bool IsName(string name) => state != null && (name == state || name == "Base Layer." + state);
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<int, object> parameters = new Dictionary<int, object>();
        // Controller data kept in lists of pairs so that Instantiate copies it (clones share the behaviours).
        List<(string state, float length)> lengths = new List<(string, float)>();
        List<(string state, StateMachineBehaviour b)> behaviours = new List<(string, StateMachineBehaviour)>();
        [NonSerialized] string state, pending;
        [NonSerialized] float elapsed, pendingTime;
        [NonSerialized] bool stopped;
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void ResetTrigger(string name) => parameters[StringToHash(name)] = false;
        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
        public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
        public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
        public bool GetBool(string name) => Get(name) is bool b && b;
        public int GetInteger(string name) => Get(name) is int i ? i : 0;
        public float GetFloat(string name) => Get(name) is float f ? f : 0f;
        object Get(string name) => parameters.TryGetValue(StringToHash(name), out var v) ? v : null;

        public void Play(string stateName) => Play(stateName, 0, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            stopped = false;
            if (stateName == (pending ?? state) && float.IsNegativeInfinity(normalizedTime)) return;
            pending = stateName;
            pendingTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
        public void Stop() => stopped = true;
        public void Rebind()
        {
            parameters.Clear();
            elapsed = 0f;
        }
        public bool IsInTransition(int layerIndex) => false;

        // As in Unity, an animator switched off drops its behaviour instances (their OnDestroy runs) and makes
        // new ones from the controller's data when it is switched on again.
        [NonSerialized] bool dropped;
        void OnDisable()
        {
            foreach (var (_, b) in behaviours) DestroyImmediate(b);
            dropped = true;
        }
        void OnEnable()
        {
            if (!dropped) return;
            dropped = false;
            for (int i = 0; i < behaviours.Count; i++) behaviours[i] = (behaviours[i].state, Engine.Remake(behaviours[i].b));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, Length(state), elapsed / Length(state));
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => state == null ? new AnimatorClipInfo[0] :
            new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state, length = Length(state) } } };

        // Not Unity API: controller data the host or a test supplies.
        public T AddBehaviour<T>(string stateName) where T : StateMachineBehaviour
        {
            var b = ScriptableObject.CreateInstance<T>();
            behaviours.Add((stateName, b));
            return b;
        }
        public void SetStateLength(string stateName, float seconds)
        {
            lengths.RemoveAll(l => l.state == stateName);
            lengths.Add((stateName, seconds));
        }

        float Length(string s)
        {
            float l = lengths.FindLast(x => x.state == s).length;
            return l > 0 ? l : 1f;
        }

        void Notify(string s, Action<StateMachineBehaviour, AnimatorStateInfo> call)
        {
            var info = GetCurrentAnimatorStateInfo(0);
            if (!dropped) foreach (var (state, b) in behaviours.ToArray()) if (state == s) call(b, info);
        }

        protected internal override void EngineUpdate()
        {
            if (pending != null)
            {
                string next = pending;
                pending = null;
                bool entering = next != state;
                if (entering) Notify(state, (b, i) => b.OnStateExit(this, i, 0));
                state = next;
                elapsed = pendingTime * Length(state);
                if (entering) Notify(state, (b, i) => b.OnStateEnter(this, i, 0));
            }
            else if (state != null && !stopped)
            {
                elapsed += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
                Notify(state, (b, i) => b.OnStateUpdate(this, i, 0));
            }
        }
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public bool isPlaying { get; private set; }
        public bool Play() => isPlaying = true;
    }
}
