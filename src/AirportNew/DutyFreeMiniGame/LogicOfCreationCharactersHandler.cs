/*
 * Instantiates family character prefabs for the mini game, picking the prefab by casting
 * FamilyEnum to an index. The first-entry handler places each created character near the table.
 * The repeat-entry handler places the current level's character at a spawn point further left and
 * the one from the previous entry near the table, using a table position 2 units right of the base
 * one.
 */
using AirportNew.AirportEnums;
using AirportNew.Character;
using AirportNew.CommonForDutyFreeInterfaces;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.AirportEnums.DialogsDutyFreeEnum;

namespace AirportNew.DutyFreeMiniGame
{
    public abstract class ALogicOfCreationCharactersHandler : IFamilyCreate
    {
        protected Vector3 _positionNearTheTable;
        protected List<GameObject> _prefabsOrFamily;

        public abstract ACharacter CreateCharacter(FamilyEnum character);

        public ALogicOfCreationCharactersHandler(List<GameObject> prefabsOrFamily)
        {
            _prefabsOrFamily = prefabsOrFamily;
            _positionNearTheTable = new Vector3(-6.21f,-4.7f,0);
        }

        protected ACharacter LogicOfCreateCharacter(FamilyEnum character)
        {
            // The prefab list order must follow FamilyEnum values.
            GameObject temp = GameObject.Instantiate(_prefabsOrFamily[(int)character]);
            ACharacter characterTemp = temp.GetComponent<ACharacter>();
            characterTemp = temp.GetComponent<ACharacter>();
            return characterTemp;
        }
    }
    public class LogicOfCreationCharactersWhenManyTimesEnterSceneHandler : ALogicOfCreationCharactersHandler
    {
        /// <summary>
        /// Holds the last created character between calls.
        /// </summary>
        private ACharacter characterToReturn;
        private FamilyEnum _currentLevelChar;
        private FamilyEnum _characterFromLastEnter;

        private Vector3 _positionOfCreationNewCharacter;

        public LogicOfCreationCharactersWhenManyTimesEnterSceneHandler(List<GameObject> prefabsOrFamily,FamilyEnum currentLevelChar,FamilyEnum characterFromLastEnter):base(prefabsOrFamily)
        {
            _currentLevelChar = currentLevelChar;
            _characterFromLastEnter = characterFromLastEnter;
            _positionOfCreationNewCharacter = new Vector3(-13.0f,-4.7f,0);
            // Overrides the table position set by the base constructor.
            _positionNearTheTable = new Vector3(-4.21f, -4.7f, 0);
        }

        /// <summary>
        /// Only these two enum values produce a new object. If both are the same value, both
        /// branches run: two instances are created and the one returned is the second, near the
        /// table. For any other value nothing is created, and the field's previous result (null on
        /// the first call) is returned.
        /// </summary>
        public override ACharacter CreateCharacter(FamilyEnum character)
        {
            if(character==_currentLevelChar)
            {
                characterToReturn = LogicOfCreateCharacter(character);
                characterToReturn.transform.position = _positionOfCreationNewCharacter;
            }
            if(character==_characterFromLastEnter)
            {
                characterToReturn=LogicOfCreateCharacter(character);
                characterToReturn.transform.position = _positionNearTheTable;
            }
            return characterToReturn;
        }
    }

    public class LogicOfCreationCharactersWhenOnlyFirstEnterSceneHandler : ALogicOfCreationCharactersHandler
    {
        public LogicOfCreationCharactersWhenOnlyFirstEnterSceneHandler(List<GameObject> prefabsOrFamily) : base(prefabsOrFamily)
        {

        }

        public override ACharacter CreateCharacter(FamilyEnum character)
        {
            ACharacter temp=LogicOfCreateCharacter(character);
            temp.transform.position = _positionNearTheTable;
            return temp;
        }
    }
}
