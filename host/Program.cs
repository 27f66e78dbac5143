// The engine's part at the program's start (not Unity API): builds the objects of the first scene, InitScene,
// from the project's classes, runs frames, and prints the log and each scene switch until the game has
// loaded its first scene and the switch is complete.
using System;
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        Engine.Reset("InitScene");
        Debug.Output = line => Console.WriteLine("[{0,6:F2}s] {1}", Time.time, line);

        SceneLoader loader;
        using (Engine.BuildScene())
        {
            new GameObject("ManagerGoogle").AddComponent<ManagerGoogle>();
            loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
            loader.fadeScreen = new GameObject("FadeScreen");
            loader.fadeScreen.transform.SetParent(loader.transform);
            loader.splash_scenes.Add(Scenes.OBTAVEL_Splash);
        }

        bool started = Engine.RunUntil(() =>
            SceneManager.GetActiveScene().name == loader.first_scene.ToString() && !loader.IsLoadingLevel(), 30f);
        foreach (var e in Engine.Exceptions) Console.WriteLine(e);
        Console.WriteLine(started ? "started: " + loader.GetCurrentScene() : "the first scene was not reached");
        Environment.Exit(started ? 0 : 1);
    }
}
