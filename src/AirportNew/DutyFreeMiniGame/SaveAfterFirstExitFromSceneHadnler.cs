/*
 * Builds a fixed hand-over object for the next scene and stores it in memory through the inherited
 * save manager; only the age-mode flag comes from the caller.
 */
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using AirportNew.DutyFreeGoToShop;
using AirportNew.ParametersBetweenScenesManager;
using UnityEngine;
namespace AirportNew.DutyFreeMiniGame {
    public class SaveAfterFirstExitFromSceneHadnler : ASaveParamsHandler, ISaveParamsHandler {
        public SaveAfterFirstExitFromSceneHadnler(IParametersBetweenScenesManager saveManager,
             bool isTwoPlusChosen) : base(saveManager, isTwoPlusChosen) {
        }

        public void SaveBetweenScenesParams() {
            int dayNumber = 1;
            // Every argument except _isTwoPlusChosen is constant, so repeated calls with the same
            // flag store identical data.
            var paramsSaveObj = new ParametrsBetweenDutyFreeAndDutyFreeMiniGame(
                AirportEnums.DialogsDutyFreeEnum.FamilyEnum.HIPPO_MAMA, AirportEnums.DialogsDutyFreeEnum.FamilyEnum.PEPPA, "hp-41", _isTwoPlusChosen, dayNumber);
            _saveManager.SerializeInMemory(paramsSaveObj);
        }
    }
}
