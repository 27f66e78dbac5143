using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using FenveFen;
using UnityEngine;

namespace Game.Tests
{
    // Each test starts from an empty scene, empty PlayerPrefs in a folder of its own, and a captured log.
    public abstract class GameTest : IDisposable
    {
        protected readonly List<string> Log = new List<string>();

        protected GameTest(string scene = "InitScene")
        {
            string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs");
            Directory.CreateDirectory(prefs);
            Environment.SetEnvironmentVariable("GAME_PLAYERPREFS_DIR", prefs);
            PlayerPrefs.DeleteAll();
            Engine.Reset(scene);
            // The tests share one process: the family pool's static constructor runs again, as at a new launch.
            var relaunch = new DynamicMethod("Relaunch", null, Type.EmptyTypes, typeof(CharacterManager).Module, true);
            var il = relaunch.GetILGenerator();
            il.Emit(OpCodes.Call, typeof(CharacterManager).TypeInitializer);
            il.Emit(OpCodes.Ret);
            relaunch.Invoke(null, null);
            Debug.Output = Log.Add;
        }

        public virtual void Dispose()
        {
            Debug.Output = Console.WriteLine;
            Engine.Reset();
        }

        protected static GameObject MainCamera()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);
            return camera;
        }

        // Sets a serialized field by name, private ones and those of base classes too, as a scene's data would.
        protected static void Set(object target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        // InitScene's objects: the ad manager and the scene loader, whose first scene is the given one.
        protected static SceneLoader StartLoader(Scenes first)
        {
            using (Engine.BuildScene())
            {
                new GameObject("ManagerGoogle").AddComponent<ManagerGoogle>();
                var loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
                loader.fadeScreen = new GameObject("FadeScreen");
                loader.fadeScreen.transform.SetParent(loader.transform);
                loader.first_scene = first;
                return loader;
            }
        }

        // Runs frames until the loader has switched to the scene and finished the switch.
        protected static bool Reached(SceneLoader loader, Scenes scene, float seconds = 20f) =>
            Engine.RunUntil(() => loader.GetCurrentScene() == scene && !loader.IsLoadingLevel(), seconds);

        // The player's pointer pressed at one world point and released at another, a frame each.
        protected static void PressAndRelease(Vector3 from, Vector3 to)
        {
            Engine.SetPointer(Camera.main.WorldToScreenPoint(from), true);
            Engine.Frame();
            Engine.SetPointer(Camera.main.WorldToScreenPoint(to), true);
            Engine.Frame();
            Engine.SetPointer(Camera.main.WorldToScreenPoint(to), false);
            Engine.Frame();
        }

        // A press and release of the mouse at a world point, as Input sees it across frames.
        protected static void ClickAt(Vector3 world)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(world);
            Engine.SetPointer(screen, true);
            Engine.Frame();
            Engine.SetPointer(screen, false);
            Engine.Frame();
        }
    }
}
