// Stand-in for UnityEngine.Events (Unity engine): UnityAction delegates and UnityEvent; listeners are really called.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        // Runtime listeners are not copied with the object, as in Unity.
        [NonSerialized] List<Delegate> calls;
        List<Delegate> List => calls ??= new List<Delegate>();

        protected void Add(Delegate call) => List.Add(call);
        protected void Remove(Delegate call) => List.RemoveAll(d => d.Equals(call));
        protected Delegate[] Calls() => List.ToArray();
        public void RemoveAllListeners() => List.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke()
        {
            // Only listeners added in code are called; Unity also calls the listeners set up in
            // the Inspector, which this stub keeps none of.
            foreach (UnityAction c in Calls()) c();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> c in Calls()) c(arg0);
        }
    }
}
