/*
 * Plays one voice clip as a single-step dialog and reports the clip length plus an offset as its
 * duration. Unlike the stewardess dialog, it changes no character state. The constructor fills the
 * list before it computes _time from the same clip.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.SoundManager;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.HarmfulPassengerMiniGame
{
    public class HippoManyAdventuresDialog : ADialog
    {
        public HippoManyAdventuresDialog(ISoundManager soundManager) : base(soundManager)
        {
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }

        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(() => ManyAdventuresAvait());
        }

        private float ManyAdventuresAvait()
        {
            float time = _soundManager.PlayVoice("hp-71");
            return time + _offset.GetOffset();
        }

        protected void CountTimeOfThisDialog()
        {
            _time = _soundManager.GetLengthOfSoundItem("hp-71");
            _time += _offset.GetOffset();
        }
    }
}
