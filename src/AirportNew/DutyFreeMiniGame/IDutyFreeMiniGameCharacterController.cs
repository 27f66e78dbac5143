/*
 * Character side of the duty-free mini game: it creates the characters on the scene and exposes
 * the PummaSeller.
 */
using AirportNew.AirportEnums.DialogsDutyFreeEnum;
using AirportNew.Character;

namespace AirportNew.DutyFreeMiniGame
{
    public interface IDutyFreeMiniGameCharacterController
    {
        PummaSeller GetPumma();
        void CreateCharactersOnScene();
        /// <summary>
        /// The current character type, the character from the previous scene and an entry count are
        /// each set separately as FamilyEnum values or an int.
        /// </summary>
        void SetTypeOfCurrentCharacter(FamilyEnum character);
        void SetTypeOfCharacterFromLastScene(FamilyEnum character);
        void SetCountOfEnterToScene(int count);
    }
}
