// Stand-in for UnityEngine (Unity engine): Time, Input, Application, Screen, Debug, PlayerPrefs, Resources,
// SceneManagement, the yield instructions and the attributes src uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, realtimeSinceStartup;
        public static float timeScale = 1f, fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0;
            timeScale = 1f; frameCount = 0;
        }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            // realtimeSinceStartup moves only by the step handed to Advance, so it is as simulated
            // as time, unlike Unity, where it follows the real clock.
            realtimeSinceStartup += dt;
        }
    }

    public static class Input
    {
        static bool pressed, wasPressed;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Always 0 in this stub, while Unity reports the current number of touches.
        /// </summary>
        public static int touchCount => 0;
        internal static void Reset() { pressed = wasPressed = false; keys.Clear(); keysBefore.Clear(); mousePosition = Vector3.zero; }
        internal static void SetPointer(Vector3 p, bool down) { mousePosition = p; pressed = down; }
        internal static void SetKey(KeyCode k, bool down) { if (down) keys.Add(k); else keys.Remove(k); }
        internal static void EndFrame() { wasPressed = pressed; keysBefore.Clear(); keysBefore.UnionWith(keys); }
        /// <summary>
        /// Only button 0 is ever reported as pressed in this stub, where Unity also reports the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !wasPressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && wasPressed;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// Fixed values that code may overwrite; Unity reports the real platform and language.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;
        /// <summary>
        /// Only logs a line in this stub, unlike Unity, where Quit shuts down the running player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
        [Obsolete] public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Writes no file in this stub, only a log line, where Unity saves a screenshot.
        /// </summary>
        [Obsolete] public static void CaptureScreenshot(string filename, int superSize = 1) => Debug.Log("CaptureScreenshot " + filename);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 here, while Unity reports the real screen size.
        /// </summary>
        public static int width = 1920, height = 1080, sleepTimeout = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Debug
    {
        public static Action<string> Output = Console.WriteLine;
        public static void Log(object message) => Output(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogError(object message) => Output("Error: " + message);
        public static void LogException(Exception e) => Output("Exception: " + e);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> store;
        /// <summary>
        /// Values live in one tab-separated text file under GAME_PLAYERPREFS_DIR or the temp
        /// folder, where Unity keeps them in a per-platform store such as the Windows registry.
        /// </summary>
        static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("GAME_PLAYERPREFS_DIR") ?? Path.GetTempPath(), "playerprefs.txt");
        static Dictionary<string, object> Store
        {
            get
            {
                if (store != null) return store;
                store = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length < 3) continue;
                        var key = Uri.UnescapeDataString(p[1]);
                        var v = Uri.UnescapeDataString(p[2]);
                        store[key] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
                    }
                return store;
            }
        }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Store.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" +
                Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }
        /// <summary>
        /// Every set writes the whole file at once, where Unity writes to disk only on Save or on
        /// quit.
        /// </summary>
        static void Set(string key, object value) { Store[key] = value; Save(); }
        static T Get<T>(string key, T fallback) => Store.TryGetValue(key, out var v) && v is T t ? t : fallback;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Store.ContainsKey(key);
        public static void DeleteAll() { Store.Clear(); Save(); }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        /// <summary>Not Unity API: what the host or a test puts under a path; folders searched for text assets (the build copies src/Resources beside the program).</summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        public static readonly List<string> Folders = new List<string> { Path.Combine(AppContext.BaseDirectory, "Resources") };
        internal static void Reset() { loaded.Clear(); Assets.Clear(); }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (Assets.TryGetValue(path, out var put) && type.IsInstanceOfType(put)) return put;
            if (Assets.TryGetValue(path, out put) && put is GameObject pg && typeof(Component).IsAssignableFrom(type)) return pg.GetComponent(type);
            if (loaded.TryGetValue((path, type), out var o) && o != null) return o;
            // A path that nothing was put under still yields an object here, a cached placeholder,
            // where Unity's Load returns null for a missing asset.
            return loaded[(path, type)] = Placeholder(path, type);
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        /// <summary>
        /// Looks only in the Assets map, not on disk, while Unity loads every asset in the folder
        /// under Resources.
        /// </summary>
        public static Object[] LoadAll(string path, Type type)
        {
            var prefix = path.TrimEnd('/');
            return Assets.Where(kv => (prefix.Length == 0 || kv.Key == prefix || kv.Key.StartsWith(prefix + "/")) && type.IsInstanceOfType(kv.Value))
                .Select(kv => kv.Value).ToArray();
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfTypeAll(Type type) =>
            Engine.AllObjects().Where(g => !g.destroyed).SelectMany(g => g.components.Cast<Object>().Prepend(g)).Where(type.IsInstanceOfType).ToArray();

        static Object Placeholder(string path, Type type)
        {
            var name = path.Split('/').Last();
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (var folder in Folders)
                {
                    var file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
                    if (file != null) return new TextAsset(File.ReadAllText(file)) { name = name };
                }
            if (type == typeof(Object)) return null;
            Engine.CreatingAsset = true;
            try
            {
                if (type == typeof(GameObject)) return new GameObject(name);
                if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
            }
            finally { Engine.CreatingAsset = false; }
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false);
            if (type == typeof(TextAsset)) return new TextAsset("") { name = name };
            if (typeof(ScriptableObject).IsAssignableFrom(type)) { var so = ScriptableObject.CreateInstance(type); so.name = name; return so; }
            var obj = (Object)Activator.CreateInstance(type, true);
            obj.name = name;
            return obj;
        }
    }

    // No Java VM here: Android calls answer default values (a new proxy object where one is asked for).
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        static T Answer<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default;
        public T Call<T>(string methodName, params object[] args) => Answer<T>();
        public void Call(string methodName, params object[] args) { }
        public T Get<T>(string fieldName) => Answer<T>();
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>();
        public T GetStatic<T>(string fieldName) => Answer<T>();
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public abstract class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DefaultExecutionOrder : Attribute
    {
        public readonly int order;
        public DefaultExecutionOrder(int order) { this.order = order; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name => sceneName;
        public bool isLoaded => SceneManager.loaded.Contains(sceneName);
        public override string ToString() => sceneName;
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();
        static string active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Reset(string scene) { loaded.Clear(); loaded.Add(scene); active = scene; }
        public static int sceneCount => loaded.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneAt(int index) => new Scene(loaded[index]);

        /// <summary>
        /// The index becomes a scene name through the matching member of the Scenes enum, where
        /// Unity looks the index up in the build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            LoadScene(((FenveFen.Scenes)sceneBuildIndex).ToString(), mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.pendingLoad = (sceneName, mode, null);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            LoadSceneAsync(((FenveFen.Scenes)sceneBuildIndex).ToString(), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Engine.pendingLoad = (sceneName, mode, op);
            return op;
        }

        internal static void DoLoad(string name, LoadSceneMode mode, AsyncOperation op)
        {
            Debug.Log("[scene] load " + name);
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Engine.AllObjects().Where(g => !g.destroyed && !g.isAsset && g.tf.parentTf == null && !g.keepOnLoad).ToList())
                    Engine.DestroyNow(g);
                loaded.Clear();
                active = name;
            }
            loaded.Add(name);
            if (Engine.SceneBuilders.TryGetValue(name, out var build))
                using (Engine.BuildScene()) build();
            sceneLoaded?.Invoke(new Scene(name), mode);
            op?.Complete();
        }
    }
}
