/*
 * A base for dialogs spoken by the puma character. It sets the dialog offset to 0.6 seconds and
 * fills the function list, and it gives subclasses a final step that returns the puma to idle and
 * yields that offset as the step's time.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using UnityEngine;
using AirportNew.AirportEnums.States;
using FenveFen;
using AirportNew.SoundManager;
using AirportNew.AirportEnums;




namespace AirportNew.DutyFreeMiniGame
{
    public abstract class APumaDialog : ADialog
    {
        protected ACharacter _puma;
        public APumaDialog(ISoundManager soundManager,ACharacter puma) : base(soundManager)
        {
            _puma = puma;
            _offset.SetOffset(0.6f);
            FillListOfDialogs();
        }
        protected float EndOfPumaSpeachAndChagneState()
        {
            _puma.ChangeStateBehaviour(StateEnum.IDLE_STATE);
            return _offset.GetOffset();
        }
      
    }
}
