using System;
using System.Collections.Generic;
using System.IO;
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
