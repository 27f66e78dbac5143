using System;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.ContainersOfSendParametersBetweenScenes;

namespace AirportNew.DutyFreeGoToShop
{
    /// <summary>
    /// What the shop scene hands to the next visit of the mini game in the shop: the character who
    /// buys now, the one who bought on the last visit, the phrase the buyer starts with and how many
    /// times the mini game was entered.
    /// </summary>
    [Serializable]
    public class ParametrsBetweenDutyFreeAndDutyFreeMiniGame : AContainerOfParams
    {
        private FamilyEnum _typeOfCurrentCharacter;
        private FamilyEnum _typeOfLastVisitSceneCharacter;
        private string _phrase;
        private int _countOfEntrancesToMiniGameInShopScene;

        public ParametrsBetweenDutyFreeAndDutyFreeMiniGame(FamilyEnum typeOfCurrentCharacter, FamilyEnum typeOfLastVisitSceneCharacter,
            string phrase, bool isTwoPlusChosen, int countOfEntrancesToMiniGameInShopScene = 0)
        {
            _typeOfCurrentCharacter = typeOfCurrentCharacter;
            _typeOfLastVisitSceneCharacter = typeOfLastVisitSceneCharacter;
            _phrase = phrase;
            _isTwoPlusChosen = isTwoPlusChosen;
            _countOfEntrancesToMiniGameInShopScene = countOfEntrancesToMiniGameInShopScene;
        }

        public FamilyEnum GetTypeOfCurentCharater()
        {
            return _typeOfCurrentCharacter;
        }

        public FamilyEnum GetTypeLastVisitSceneCharater()
        {
            return _typeOfLastVisitSceneCharacter;
        }

        public string GetPhrase()
        {
            return _phrase;
        }

        public int GetCountOfEntrancesToMiniGameInShopScene()
        {
            return _countOfEntrancesToMiniGameInShopScene;
        }
    }
}
