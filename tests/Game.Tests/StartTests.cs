/*
 * Tests startup and scene switching by recording, in load order, the name of each scene reported
 * by a sceneLoaded handler, which the constructor attaches and Dispose detaches. The first two
 * tests build a SceneLoader that starts at MainMenu with one splash scene and wait with Reached
 * for a target scene. The third builds an Init object with the older loading components and steps
 * the engine by time, checking the fade, the progress bar and the raised events at each stage.
 */
using System.Collections.Generic;
using FenveFen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        /// <summary>
        /// Shared by the handler and the assertions; xUnit creates a new instance for each test, so
        /// each test starts with an empty list.
        /// </summary>
        readonly List<string> loaded = new List<string>();

        public StartTests()
        {
            SceneManager.sceneLoaded += OnLoaded;
        }

        void OnLoaded(Scene scene, LoadSceneMode mode) => loaded.Add(scene.name);

        public override void Dispose()
        {
            // Detached first because sceneLoaded is static and would otherwise keep adding to this
            // list after the test ends.
            SceneManager.sceneLoaded -= OnLoaded;
            base.Dispose();
        }

        // InitScene's objects as the host builds them.
        static SceneLoader BuildInitScene()
        {
            var loader = StartLoader(Scenes.MainMenu);
            // The splash is expected to load before MainMenu, as the first test asserts.
            loader.splash_scenes.Add(Scenes.OBTAVEL_Splash);
            return loader;
        }

        [Fact]
        public void BootShowsTheSplashThenLoadsTheFirstScene()
        {
            var loader = BuildInitScene();

            Assert.True(Reached(loader, Scenes.MainMenu, 10f));
            Assert.Equal(new[] { "OBTAVEL_Splash", "MainMenu" }, loaded);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void LeavingAnAdSceneTakesTheAdStepAndASwitchDuringASwitchIsRefused()
        {
            var loader = BuildInitScene();
            Assert.True(Reached(loader, Scenes.MainMenu, 10f));
            int adsClosed = 0;
            System.Action onClosed = () => adsClosed++;
            // Counts interstitial closes; the finally block removes the handler even when an
            // assertion fails, since the event is static.
            ManagerGoogle.OnInterstitialClosed += onClosed;
            try
            {
                loader.SwitchToScene(Scenes.Menu);
                // Issued while the switch to Menu is still running, so it is refused: Menu is
                // reached, and Map only loads after the later call.
                loader.SwitchToScene(Scenes.Map);
                Assert.True(Reached(loader, Scenes.Menu, 10f));
                // Leaving MainMenu showed exactly one ad.
                Assert.Equal(1, adsClosed);

                // Menu is on the list of scenes left without an ad.
                loader.SwitchToScene(Scenes.Map);
                Assert.True(Reached(loader, Scenes.Map, 10f));
                Assert.Equal(1, adsClosed);
                Assert.Equal(new[] { "OBTAVEL_Splash", "MainMenu", "Menu", "Map" }, loaded);
                Assert.True(loader.fadeScreen);
            }
            finally
            {
                ManagerGoogle.OnInterstitialClosed -= onClosed;
            }
        }

        [Fact]
        public void TheOldLoadingScreenFadesShowsTheBarAndLoadsTheMenu()
        {
            EventsManager.Instance.Dispose();
            var shading = new GameObject("Shading").AddComponent<Image>();
            // Starts fully transparent so the later alpha of 1 shows the fade ran.
            shading.color = new Color(0, 0, 0, 0);
            var loadingText = new GameObject("LoadingText").AddComponent<Text>();
            var content = new GameObject("Content").AddComponent<Image>();
            var bar = new GameObject("ProgressBar");
            var events = new List<string>();
            EventsManager.Instance.StartListening("DestroyInit", () => events.Add("DestroyInit"));
            EventsManager.Instance.StartListening("LoadMenu", () => events.Add("LoadMenu"));
            using (Engine.BuildScene())
            {
                var init = new GameObject("Init");
                init.AddComponent<InitializeComponents1>();
                init.AddComponent<ProgressBarForLoading1>();
                init.AddComponent<Logo1>().shadingImage = shading;
            }

            // For the first 2.9 seconds no event fires and the text and bar stay hidden, though
            // the voice and sound sources already exist.
            Engine.Run(2.9f);
            Assert.Empty(events);
            Assert.False(loadingText.gameObject.activeSelf);
            Assert.False(bar.activeSelf);
            Assert.NotNull(VoiceObjectCreator.VoiseSource);
            Assert.NotNull(SoundSourceCreator.SoundSource);

            // Within the next 0.3 seconds both events fire, DestroyInit first, with the shading
            // opaque and the text and bar shown.
            Assert.True(Engine.RunUntil(() => events.Count == 2, 0.3f));
            Assert.Equal(new[] { "DestroyInit", "LoadMenu" }, events);
            Assert.Equal(1f, shading.color.a, 1);
            Assert.True(loadingText.gameObject.activeSelf);
            Assert.True(bar.activeSelf);
            Engine.Run(0.05f);
            Assert.Equal("InitScene", SceneManager.GetActiveScene().name);
            // Shortly after, InitScene is still active and the fill is partway, between 0.1 and
            // 0.9.
            Assert.InRange(content.fillAmount, 0.1f, 0.9f);

            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 1f));
            Assert.Equal(new[] { "Menu" }, loaded);
            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // bar was destroyed when Menu loaded.
            Assert.True(bar == null);
        }
    }
}
