/*
 * Checks the duty-free shop dialog without a scene. The dialog controller is wired by hand,
 * StartDialog returns the dialog's whole length, and running the engine clock then shows which
 * clip plays when.
 */
using System.Linq;
using AirportNew.Character;
using AirportNew.DutyFreeMiniGame;
using AirportNew.SoundManager;
using AirportNew.TypeOfDialogEnumContainer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AirportNewDialogTests : GameTest
    {
        public AirportNewDialogTests() : base("DutyFreeMiniGame") { }

        [Fact]
        public void TheShopDialogControllerSaysTheShoppersPhrasesInOrderAndReturnsTheDialogsLength()
        {
            string voices = "Sounds/" + Languages.GetLanguageName() + "/";
            // 88200 samples at 44100 Hz make hp-41 last 2 s; 66150 samples make magnet last 1.5 s.
            Resources.Assets[voices + "hp-41"] = AudioClip.Create("hp-41", 88200, 1, 44100, false);
            Resources.Assets[voices + "magnet"] = AudioClip.Create("magnet", 66150, 1, 44100, false);
            ISoundManager soundManager = new LevelSoundManager();
            soundManager.LoadSoundResources();
            var puma = new GameObject("Puma");
            puma.AddComponent<Animator>();
            var dialogController = new GameObject("DialogController").AddComponent<DutyFreeMiniGameDialogController>();

            // What DutyFreeMiniGameLevelController does in Awake and Start.
            dialogController.SetSoundManager(soundManager);
            dialogController.SetPumaSeller(puma.AddComponent<PummaSeller>());
            dialogController.SetPhrases("hp-41", "magnet");
            dialogController.InitDialogController();
            float length = dialogController.StartDialog(new DutyFreeMiniGameDialogEnumContainer());

            // Each phrase is followed by 0.3 s, so 2 + 0.3 + 1.5 + 0.3 = 4.1 s. At 2.2 s the first
            // clip has ended and nothing plays; by 2.4 s the second clip plays.
            Assert.Equal(2f + 0.3f + 1.5f + 0.3f, length, 3);
            Assert.Equal("hp-41", PlayingVoice());
            Engine.Run(2.2f);
            Assert.Null(PlayingVoice());
            Engine.Run(0.2f);
            Assert.Equal("magnet", PlayingVoice());
        }

        /// <summary>
        /// SingleOrDefault throws if two sources play at once, so each check also proves that the
        /// voices never overlap. Null means silence.
        /// </summary>
        static string PlayingVoice() =>
            Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).SingleOrDefault();
    }
}
