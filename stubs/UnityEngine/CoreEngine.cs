// Stand-in for the Unity engine's player loop (not Unity API): the frame driver that the host and the tests use.
// It runs the lifecycle messages, coroutines, Invoke, destroys and scene loads as Unity orders them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<Component> pendingAwake = new List<Component>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<(MonoBehaviour mb, string method, float at, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static List<(float at, Action action)> scheduled = new List<(float, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building;
        static float fixedAccumulator;
        internal static bool CreatingAsset;
        internal static (string name, LoadSceneMode mode, AsyncOperation op)? pendingLoad;

        /// <summary>What each scene holds: the host or a test builds the objects when the scene is loaded.</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        /// <summary>Exceptions thrown by the game's messages, logged as Unity logs them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static void Reset(string activeScene = "InitScene")
        {
            // As at quitting, every object still alive gets OnDisable and OnDestroy before the world is cleared.
            foreach (var g in objects.Where(g => !g.destroyed && g.tf.parentTf == null).ToList()) DestroyNow(g);
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects = new List<GameObject>(); pendingAwake = new List<Component>(); pendingDestroy.Clear();
            coroutines = new List<Coroutine>(); invokes.Clear(); scheduled.Clear(); SceneBuilders.Clear(); Exceptions.Clear();
            building = 0; fixedAccumulator = 0; pendingLoad = null;
            Time.Reset(); Input.Reset(); Resources.Reset();
            SceneManager.Reset(activeScene);
        }

        public static void Frame(float dt = 1f / 60f)
        {
            Time.Advance(dt);
            foreach (var c in LiveBehaviours().Where(c => !c.started).ToList())
                if (!c.started && IsLive(c)) { c.started = true; Message(c, "Start"); }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (inv.mb == null) continue;
                // A repeat rate of zero or below is raised to 0.0001 seconds here. Unity instead
                // throws when InvokeRepeating gets a repeat rate that small.
                if (inv.rate >= 0) invokes.Add((inv.mb, inv.method, inv.at + Math.Max(inv.rate, 0.0001f), inv.rate));
                // A method name that the behaviour lacks is skipped silently here. Unity logs an
                // error that the Invoke method couldn't be called.
                Message(inv.mb, inv.method);
            }
            ResumeCoroutines(false);
            foreach (var s in scheduled.Where(s => s.at <= Time.time).ToList()) { scheduled.Remove(s); Guard(s.action); }
            Each("LateUpdate");
            foreach (var c in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
                if (IsLive(c) || (!(c is Behaviour) && !c.destroyed && c.go.activeInHierarchy)) Guard(c.EngineUpdate);
            ResumeCoroutines(true);
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            // An async load reads the scene over a few frames (progress up to 0.9), then activates it.
            if (pendingLoad is { } load && load.op != null && load.op.progress < 0.9f) load.op.progress = Math.Min(0.9f, load.op.progress + 0.1f);
            else if (pendingLoad is { } next) { pendingLoad = null; SceneManager.DoLoad(next.name, next.mode, next.op); }
            Input.EndFrame();
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds; t += dt) Frame(dt);
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds = 60f, float dt = 1f / 60f)
        {
            for (float t = 0; t < maxSeconds; t += dt)
            {
                if (condition()) return true;
                Frame(dt);
            }
            return condition();
        }

        /// <summary>Objects built inside this scope get Awake/OnEnable when it ends, in DefaultExecutionOrder order.</summary>
        public static IDisposable BuildScene() { building++; return new Scope(); }
        sealed class Scope : IDisposable
        {
            bool done;
            public void Dispose()
            {
                if (done) return;
                done = true;
                if (--building > 0) return;
                var list = pendingAwake.OrderBy(Order).ToList();
                pendingAwake.Clear();
                foreach (var c in list) if (!c.destroyed && !c.awoken && c.go.activeInHierarchy) Awaken(c);
            }
        }
        static int Order(Component c) => c.GetType().GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;

        public static void SetPointer(Vector3 screenPosition, bool pressed) => Input.SetPointer(screenPosition, pressed);
        public static void SetKey(KeyCode key, bool pressed) => Input.SetKey(key, pressed);

        // ---- objects and lifecycle ----
        internal static void Register(GameObject g) => objects.Add(g);
        internal static List<GameObject> AllObjects() => objects.ToList();
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.isAsset).ToList();
        internal static bool MatchesPath(Transform t, string[] path, bool absolute)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parentTf)
                if (t == null || t.name != path[i]) return false;
            return !absolute || t == null;
        }
        internal static bool IsLive(Component c) =>
            !c.destroyed && c.awoken && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        static IEnumerable<MonoBehaviour> LiveBehaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(IsLive).ToList();
        static void Each(string message)
        {
            foreach (var c in LiveBehaviours()) if (c.started && IsLive(c)) Message(c, message);
        }

        internal static void ComponentAdded(Component c)
        {
            Guard(c.EngineAwake);
            if (building > 0) pendingAwake.Add(c);
            else if (c.go.activeInHierarchy) Awaken(c);
        }
        static void Awaken(Component c)
        {
            c.awoken = true;
            Message(c, "Awake");
            if (IsLive(c)) Message(c, "OnEnable");
        }
        internal static void ActivationChanged(List<(Component c, bool was)> before, GameObject root)
        {
            foreach (var (c, was) in before)
            {
                if (c.destroyed) continue;
                if (c.go.activeInHierarchy && !c.awoken)
                {
                    if (building > 0) { if (!pendingAwake.Contains(c)) pendingAwake.Add(c); }
                    else Awaken(c);
                    continue;
                }
                bool live = IsLive(c);
                if (live && !was) Message(c, "OnEnable");
                if (!live && was) Message(c, "OnDisable");
                if (!c.go.activeInHierarchy && c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
        }
        internal static void LiveChanged(Behaviour b, bool was)
        {
            bool live = IsLive(b);
            if (live && !was) Message(b, "OnEnable");
            if (!live && was) Message(b, "OnDisable");
        }

        internal static void MarkForDestroy(Object o) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }
        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                var tree = g.tf.SelfAndDescendants(true).ToList();
                var all = tree.SelectMany(t => t.go.components).ToList();
                foreach (var c in all) if (IsLive(c)) Message(c, "OnDisable");
                foreach (var c in all) if (c.awoken && !c.destroyed) Message(c, "OnDestroy");
                foreach (var c in all) Kill(c);
                foreach (var t in tree) t.go.destroyed = true;
                g.tf.parentTf?.children.Remove(g.tf);
                objects.RemoveAll(x => x.destroyed);
            }
            else if (o is Component c)
            {
                // Destroying a Transform returns silently here. Unity logs an error that
                // destroying the transform component is not permitted.
                if (c is Transform) return;
                if (IsLive(c)) Message(c, "OnDisable");
                if (c.awoken) Message(c, "OnDestroy");
                Kill(c);
                c.go.components.Remove(c);
            }
            else
            {
                if (o is ScriptableObject) Message(o, "OnDestroy");
                o.destroyed = true;
            }
        }
        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); invokes.RemoveAll(i => i.mb == (object)mb); }
            c.destroyed = true;
        }

        internal static void Schedule(float at, Action action) => scheduled.Add((at, action));

        // A new instance of a ScriptableObject with the serialized fields of the given one, as made from an asset.
        internal static T Remake<T>(T original) where T : ScriptableObject
        {
            var copy = (T)ScriptableObject.CreateInstance(original.GetType());
            CopyFields(original, copy, new Dictionary<object, object>(), false, 0);
            return copy;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition);
            return methods[key] = m;
        }
        internal static bool Message(object target, string name, object arg = null, bool withArg = false)
        {
            var m = FindMethod(target.GetType(), name, withArg ? 1 : 0);
            if (m == null) return false;
            Guard(() =>
            {
                var r = m.Invoke(target, withArg ? new[] { arg } : null);
                if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            });
            return true;
        }
        internal static void SendMessage(GameObject g, string name, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (c.destroyed) continue;
                any |= (FindMethod(c.GetType(), name, 1) != null && Message(c, name, value, true)) || Message(c, name);
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }
        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
                Exceptions.Add(e);
                Debug.LogException(e);
            }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate) => invokes.Add((mb, method, Time.time + time, rate));
        internal static void CancelInvoke(MonoBehaviour mb, string method) =>
            invokes.RemoveAll(i => ReferenceEquals(i.mb, mb) && (method == null || i.method == method));
        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, root = routine, methodName = routine.GetType().Name.Split('>')[0].TrimStart('<') };
            co.stack.Push(routine);
            mb.coroutines.Add(co);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.stopped || co.owner.destroyed) { Finish(co); return; }
                var top = co.stack.Peek();
                bool moved = false;
                Guard(() => moved = top.MoveNext());
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var y = top.Current;
                co.waitFor = null; co.endOfFrame = false; co.resumeAt = float.NaN; co.resumeFrame = Time.frameCount + 1;
                // Any yielded value not matched below, such as null or WaitForFixedUpdate, resumes
                // on the next frame after Update. Unity resumes a WaitForFixedUpdate after the
                // physics step instead.
                switch (y)
                {
                    case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; break;
                    case WaitForEndOfFrame _: co.endOfFrame = true; co.resumeFrame = Time.frameCount; break;
                    case Coroutine c: co.waitFor = c; break;
                    case AsyncOperation a: co.waitFor = a; break;
                    case CustomYieldInstruction cy: co.waitFor = cy; break;
                    case IEnumerator e: co.stack.Push(e); continue;
                }
                return;
            }
        }
        static void Finish(Coroutine co)
        {
            co.done = true;
            co.owner.coroutines.Remove(co);
            coroutines.Remove(co);
        }
        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.stopped || co.owner.destroyed) { Finish(co); continue; }
                if (co.endOfFrame != endOfFrame || co.resumeFrame > Time.frameCount) continue;
                if (!float.IsNaN(co.resumeAt) && Time.time < co.resumeAt) continue;
                if (co.waitFor is Coroutine c && !c.done) continue;
                if (co.waitFor is AsyncOperation a && !a.isDone) continue;
                if (co.waitFor is CustomYieldInstruction cy && cy.keepWaiting) continue;
                Step(co);
            }
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.go;
            if (srcGo == null)
            {
                var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
                // Clones of non-GameObject, non-component objects, such as a ScriptableObject,
                // copy the private fields too, even without SerializeField. Unity's Instantiate
                // copies only the serialized fields.
                CopyFields(original, copy, new Dictionary<object, object>(), true, 0);
                copy.ResetId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            bool asset = CreatingAsset;
            CreatingAsset = false;
            building++;
            var root = CloneGo(srcGo, map);
            CreatingAsset = asset;
            root.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, pair.Key is Transform || IsEngineType(pair.Key.GetType()), 0);
            if (parent != null) root.tf.SetParent(parent, worldStays);
            if (position.HasValue) root.tf.position = position.Value;
            if (rotation.HasValue) root.tf.rotation = rotation.Value;
            foreach (var c in map.Values.OfType<Component>()) if (!(c is Transform)) ComponentAdded(c);
            new Scope().Dispose();
            return (Object)map[original];
        }
        static GameObject CloneGo(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            g.active = src.active;
            if (src.tf is RectTransform) g.AddComponent(typeof(RectTransform));
            map[src] = g;
            map[src.tf] = g.tf;
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = g;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.tf.children)
            {
                var cg = CloneGo(child.go, map);
                cg.tf.parentTf = g.tf;
                g.tf.children.Add(cg.tf);
            }
            return g;
        }
        static bool IsEngineType(Type t) =>
            t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("DG.") || t.Namespace.StartsWith("Spine"));
        static void CopyFields(object from, object to, Dictionary<object, object> map, bool engine, int depth)
        {
            for (var t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                bool eng = engine || IsEngineType(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && !eng) continue;
                    if (!eng && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (TryCopy(f.GetValue(from), map, eng, depth, out var v)) f.SetValue(to, v);
                }
            }
        }
        static bool TryCopy(object value, Dictionary<object, object> map, bool engine, int depth, out object result)
        {
            result = value;
            // A null field of a plain serializable class stays null in the copy. Unity's
            // serializer cannot hold null for such classes, so a Unity clone gets a fresh instance
            // there.
            if (value == null || value is string || value.GetType().IsValueType) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (depth > 10 || value is Delegate) return false;
            // Two fields that share one plain object still share one copy here. Unity's serializer
            // stores such objects inline, so a Unity clone gets separate copies.
            if (map.TryGetValue(value, out var done)) { result = done; return true; }
            var type = value.GetType();
            if (value is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) if (TryCopy(arr.GetValue(i), map, engine, depth + 1, out var e)) na.SetValue(e, i);
                result = na;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) nl.Add(TryCopy(item, map, engine, depth + 1, out var e) ? e : null);
                result = nl;
                return true;
            }
            // Types the runtime marks serializable, such as Dictionary or HashSet, are deep-copied
            // here with their contents. Unity's serializer skips them, so the clone keeps its own
            // field initializer's value, or none.
            if (!type.IsSerializable && !IsEngineType(type)) return engine;
            // The copy takes the value's runtime type. Unity serializes a plain class field as its
            // declared type, dropping subclass data unless SerializeReference is used.
            var copy = RuntimeHelpers.GetUninitializedObject(type);
            map[value] = copy;
            CopyFields(value, copy, map, IsEngineType(type), depth + 1);
            result = copy;
            return true;
        }
    }
}
