// Stand-in for Zenject (dependency injection): a small working container, [Inject], bindings, installers and the scene/project contexts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ModestTree { }

namespace Zenject
{
    public interface IFactory { }
    public class InjectContext { }
    public class TypeValuePair { }
    public class GameObjectCreationParameters { }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor)]
    public class InjectAttribute : Attribute { }

    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message) { }
    }

    public class DiContainer
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        readonly Dictionary<Type, BindInfo> _bindings = new Dictionary<Type, BindInfo>();
        readonly HashSet<object> _injected = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public DiContainer(DiContainer parent = null) { ParentContainer = parent; }

        public DiContainer ParentContainer { get; }

        public BindInfo Bind<T>() => AddBinding(new[] { typeof(T) }, typeof(T));

        public BindInfo BindAllInterfacesAndSelf<T>() => AddBinding(typeof(T).GetInterfaces().Append(typeof(T)), typeof(T));

        /// <summary>
        /// In Zenject, two bindings of one contract make a plain Resolve throw for multiple
        /// matches; here the later binding wins.
        /// </summary>
        BindInfo AddBinding(IEnumerable<Type> contracts, Type concrete)
        {
            var info = new BindInfo(this, concrete);
            foreach (var c in contracts) _bindings[c] = info; // a later binding of a contract replaces the earlier one
            return info;
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public T TryResolve<T>() where T : class => TryGet(typeof(T), out var o) ? (T)o : null;

        object Resolve(Type type) => TryGet(type, out var o) ? o
            : throw new ZenjectException("Unable to resolve type '" + type + "'");

        bool TryGet(Type type, out object value)
        {
            for (var c = this; c != null; c = c.ParentContainer)
                if (c._bindings.TryGetValue(type, out var b)) { value = b.Get(); return true; }
            value = null;
            return false;
        }

        internal object Create(Type type)
        {
            var ctor = type.GetConstructors(All & ~BindingFlags.DeclaredOnly)
                .OrderByDescending(c => c.IsDefined(typeof(InjectAttribute)))
                .ThenByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new ZenjectException("No constructor for '" + type + "'");
            var obj = ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, Args(ctor), null);
            Inject(obj);
            return obj;
        }

        object[] Args(MethodBase m) => m.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();

        // Fills [Inject] fields and properties, then calls [Inject] methods, base classes first; once per object.
        public void Inject(object obj)
        {
            if (obj == null || !_injected.Add(obj)) return;
            var chain = new List<Type>();
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            foreach (var t in chain)
            {
                foreach (var f in t.GetFields(All).Where(f => f.IsDefined(typeof(InjectAttribute))))
                    f.SetValue(obj, Resolve(f.FieldType));
                foreach (var p in t.GetProperties(All).Where(p => p.IsDefined(typeof(InjectAttribute))))
                    p.SetValue(obj, Resolve(p.PropertyType));
            }
            foreach (var t in chain)
                foreach (var m in t.GetMethods(All).Where(m => m.IsDefined(typeof(InjectAttribute))))
                    m.Invoke(obj, BindingFlags.DoNotWrapExceptions, null, Args(m), null);
        }

        internal void ResolveNonLazy()
        {
            foreach (var b in _bindings.Values.Distinct().Where(b => b.IsNonLazy)) b.Get();
        }
    }

    public class BindInfo
    {
        readonly DiContainer _container;
        Type _concrete;
        object _instance;
        bool _hasInstance, _single;
        internal bool IsNonLazy;

        internal BindInfo(DiContainer container, Type concrete) { _container = container; _concrete = concrete; }

        public BindInfo To<TConcrete>() { _concrete = typeof(TConcrete); return this; }

        public BindInfo FromInstance(object instance)
        {
            if (instance != null && !_concrete.IsInstanceOfType(instance))
                throw new ZenjectException("Instance of '" + instance.GetType() + "' is not a '" + _concrete + "'");
            _instance = instance;
            _hasInstance = true;
            return this;
        }

        public BindInfo AsSingle() { _single = true; return this; }

        public void NonLazy() => IsNonLazy = true;

        internal object Get()
        {
            if (_hasInstance) return _instance;
            var obj = _container.Create(_concrete);
            if (_single) { _instance = obj; _hasInstance = true; }
            return obj;
        }
    }

    public abstract class MonoInstaller : MonoBehaviour, IInstaller
    {
        internal DiContainer _container;
        protected DiContainer Container => _container;
        public virtual bool IsEnabled => enabled;
        public virtual void InstallBindings() { }
    }

    public abstract class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived> { }

    // Project-wide container, kept across scenes; the parent of every scene container. Made when a scene first needs
    // it, as Zenject makes it: from the prefab "ProjectContext" under Resources (the host or a test puts it there), kept
    // across scenes; its installers run, then its MonoBehaviours are injected. An engine reset destroys it.
    public class ProjectContext : MonoBehaviour
    {
        static ProjectContext _instance;
        public static ProjectContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = Instantiate(Resources.Load<GameObject>("ProjectContext"));
                    DontDestroyOnLoad(go);
                    _instance = go.GetComponent<ProjectContext>();
                    if (_instance == null) _instance = go.AddComponent<ProjectContext>();
                    _instance.Install();
                }
                return _instance;
            }
        }
        public DiContainer Container { get; private set; }

        void Install()
        {
            Container = new DiContainer();
            foreach (var installer in GetComponentsInChildren<MonoInstaller>(true))
                if (installer.IsEnabled) { installer._container = Container; installer.InstallBindings(); }
            Container.ResolveNonLazy();
            foreach (var mb in GetComponentsInChildren<MonoBehaviour>(true)) Container.Inject(mb);
        }
    }

    // Runs first among the scene's objects: installs the scene's installers, then injects its MonoBehaviours (inactive ones too,
    // not those kept across scenes) before their Awake.
    [DefaultExecutionOrder(-9999)]
    public class SceneContext : MonoBehaviour
    {
        public DiContainer Container { get; private set; }

        void Awake()
        {
            Container = new DiContainer(ProjectContext.Instance.Container);
            var scene = gameObject.scene.name;
            var inScene = FindObjectsOfType<MonoBehaviour>(true).Where(m => m.gameObject.scene.name == scene).ToList();
            foreach (var installer in inScene.OfType<MonoInstaller>())
                if (installer.IsEnabled) { installer._container = Container; installer.InstallBindings(); }
            Container.ResolveNonLazy();
            foreach (var mb in inScene) Container.Inject(mb);
        }
    }
}
