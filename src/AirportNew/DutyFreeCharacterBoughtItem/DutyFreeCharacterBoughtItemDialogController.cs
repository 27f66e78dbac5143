/*
 * Looks up and starts the dialog for this scene. The dialog table is filled lazily on the first
 * StartDialog, so Peppa must have been set through SetPeppa before then: the single
 * FinalDialogInDutyFree entry captures whatever _peppa holds at that moment.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.DutyFreeCharacterBoughtItem;
using AirportNew.TypeOfDialogEnumContainer;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.AirportEnums.DutyFreeCharacterBoughtItemEnum;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public class DutyFreeCharacterBoughtItemDialogController : ADialogController
    {
        private Dictionary<DutyFreeCharacterBoughtItemEnum,ADialog> _dialogContainer;
        
        private ACharacter _peppa;

        private void Awake()
        {
            _dialogContainer = new Dictionary<DutyFreeCharacterBoughtItemEnum, ADialog>();
        }

        public void SetPeppa(ACharacter peppa)
        {
            _peppa = peppa;
        }

        public override void AssertVariables()
        {
        }

        sealed public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // Filling only when empty keeps later calls from adding the same key again, which
            // Dictionary.Add would reject.
            if (_dialogContainer.Count == 0)
                SetDialogsInContainer();
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());
            // Returns the chosen dialog's length; the level controller adds an offset to it.
            return _dialog.GetTimeOfDialog();
        }

        sealed protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            // The as-cast yields null for any other container type, and this call then throws
            // NullReferenceException; an enum value without an entry throws KeyNotFoundException.
            DutyFreeCharacterBoughtItemEnum enumOfDialog = (dialogEnumContainer as  DutyFreeCharacterBoughtItemEnumContainer).GetInDutyFreeCharacterBoughtItemDialogEnum();
            ADialog temp= _dialogContainer[enumOfDialog];
            return temp;
        }

        sealed protected override void SetDialogsInContainer()
        {
            _dialogContainer.Add(DutyFreeCharacterBoughtItemEnum.DIALOG_ABOUT_FLY_AT_PLANE,new FinalDialogInDutyFree(_soundManager,_peppa));
        }
    }
}
