/*
 * Plays the two opening voice lines of the shop level: the phrase passed in from the previous
 * scene, then the name of the item to buy. Each step waits its clip length plus a 0.3-second
 * offset, and the total time is computed once from the same parts.
 */
using UnityEngine;
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.AirportEnums.States;
using FenveFen;
using AirportNew.SoundManager;
using AirportNew.AirportEnums;

namespace AirportNew.DutyFreeMiniGame
{
    public class StartPhrasesDialog : ADialog
    {
        private string _firstPharase;
        private string _nameOfItemToBuy;

        public StartPhrasesDialog(ISoundManager soundManager,string nameOfItemToBuy, string firstPharase) :
            base(soundManager)
        {
            _nameOfItemToBuy = nameOfItemToBuy;
            _firstPharase = firstPharase;
            // The offset is set before the list is filled and the time is counted, because both of
            // them read it.
            _offset.SetOffset(0.3f);
            FillListOfDialogs();
            CountTimeOfThisDialog();
        }
        protected override void FillListOfDialogs()
        {
            _listOfFuncts.Add(FirstPhrase);
            _listOfFuncts.Add(NameOfItemToBuyPhrase);
        }

        private float FirstPhrase()
        {
            float timeOfPhrase = _soundManager.PlayVoice(_firstPharase);
            // Each step's wait is its clip length plus 0.3. A 2-second clip waits 2.3 seconds.
            return timeOfPhrase + _offset.GetOffset();
        }

        private float NameOfItemToBuyPhrase()
        {
            float timeOfPhrase = _soundManager.PlayVoice(_nameOfItemToBuy);
            return timeOfPhrase + _offset.GetOffset();
        }
       
        private void CountTimeOfThisDialog()
        {
            // For example, clips of 2 and 1.5 seconds give 2 + 0.3 + 1.5 + 0.3 = 4.1 seconds.
            _time = _soundManager.GetLengthOfSoundItem(_firstPharase);
            _time += _offset.GetOffset();
            _time += _soundManager.GetLengthOfSoundItem(_nameOfItemToBuy);
            _time += _offset.GetOffset();
        }
    }
}
