/*
 * Writes the parameters for the next duty free visit: each save moves the visit count one step up
 * and uses that count to pick a pair of family characters and a phrase key for visits 2 to 4. The
 * character pair is stored key-first but passed to the parameters value-first.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeGoToShop;
using AirportNew.ParametersBetweenScenesManager;
using System.Collections.Generic;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.DutyFreeMiniGame
{
    public class SaveAfterManyExitsFromSceneHadnler : ASaveParamsHandler, ISaveParamsHandler
    {
        const int secondVisitOfScene=2;
        const int thridVisitOfScene = 3;
        const int fourthVisitOfScene = 4;

        private Dictionary<int, KeyValuePair<FamilyEnum, FamilyEnum>> _containerOfCharacterPairs;
        private Dictionary<int,string> _containerOfPhrases;

        private int _countOfSceneExit;

        public SaveAfterManyExitsFromSceneHadnler(IParametersBetweenScenesManager saveManager, bool isTwoPlusChosen, int countOfSceneExit) : base(saveManager, isTwoPlusChosen)
        {
            _containerOfCharacterPairs = new Dictionary<int, KeyValuePair<FamilyEnum, FamilyEnum>>();
            _containerOfPhrases = new Dictionary<int, string>();

            _countOfSceneExit = countOfSceneExit;
             FillContainerOfCharacterPairs();
            FillContainerOfPhrases();
        }

        public void SaveBetweenScenesParams()
        {
            // The count is raised before the lookup, so a handler built with 1 reads entry 2: the
            // pair (HIPPO_MAMA, HIPPO_PAPA) is passed as HIPPO_PAPA, HIPPO_MAMA, with phrase
            // "hp-42" and count 2. A starting count of 4 or more, or below 1, finds no key and
            // throws KeyNotFoundException; a second save on the same handler moves on to the next
            // visit.
            KeyValuePair<FamilyEnum, FamilyEnum> characterPair= _containerOfCharacterPairs[++_countOfSceneExit];
            ParametrsBetweenDutyFreeAndDutyFreeMiniGame parametrs = new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(characterPair.Value, characterPair.Key, _containerOfPhrases[_countOfSceneExit],_isTwoPlusChosen,_countOfSceneExit);
            _saveManager.SerializeInMemory(parametrs);
        }

        private void FillContainerOfCharacterPairs()
        {
            _containerOfCharacterPairs.Add(secondVisitOfScene,new KeyValuePair<FamilyEnum,FamilyEnum>(FamilyEnum.HIPPO_MAMA,FamilyEnum.HIPPO_PAPA));
            _containerOfCharacterPairs.Add(thridVisitOfScene, new KeyValuePair<FamilyEnum, FamilyEnum>(FamilyEnum.HIPPO_PAPA, FamilyEnum.GEORGE));
            _containerOfCharacterPairs.Add(fourthVisitOfScene, new KeyValuePair<FamilyEnum, FamilyEnum>(FamilyEnum.GEORGE, FamilyEnum.GEORGE));
        }

        private void FillContainerOfPhrases()
        {
            // Visits 3 and 4 share the same phrase key.
            _containerOfPhrases.Add(2, "hp-42");
            _containerOfPhrases.Add(3, "hp-43");
            _containerOfPhrases.Add(4, "hp-43");
        }
    }
}
