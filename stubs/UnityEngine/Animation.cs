// Stand-in for UnityEngine (Unity engine): Animator, AnimatorStateInfo, AnimatorClipInfo, AnimationClip,
// StateMachineBehaviour, legacy Animation. There is no controller asset: a state is entered
// by Play or a transition; its length (default 1 s), behaviours and transitions are given by the host or a
// test (AddBehaviour, SetStateLength, AddTransition, not Unity API). Play takes effect at the animator's next
// update, as in Unity.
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
        List<(string from, string to, string parameter, bool when)> transitions = new List<(string, string, string, bool)>();
        [NonSerialized] HashSet<int> triggers = new HashSet<int>();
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

        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; triggers.Add(StringToHash(name)); }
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

        // Not Unity API: a transition of the controller from a state (null: any state, or the entry before the
        // first state) to another, taken at the animator's update when the parameter is above 0 or set (as
        // `when` asks; a trigger is used up), or with no parameter at the end of the state (the entry: at once).
        public void AddTransition(string from, string to, string parameter = null, bool when = true) =>
            transitions.Add((from, to, parameter, when));

        bool Ready((string from, string to, string parameter, bool when) t)
        {
            if (t.to == state || (t.from != null && t.from != state)) return false;
            if (t.parameter == null) return t.from == null ? state == null : elapsed >= Length(state);
            object v = Get(t.parameter);
            return (v is float f ? f > 0 : v is int i ? i > 0 : v is bool b && b) == t.when;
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
            var t = pending == null && !stopped ? transitions.Find(Ready) : default;
            if (t.to != null)
            {
                pending = t.to;
                pendingTime = 0f;
                if (t.parameter != null && triggers.Remove(StringToHash(t.parameter))) ResetTrigger(t.parameter);
            }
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
