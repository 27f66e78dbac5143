/*
 * Voices the preflight inspection's spoken lines. It builds one dialog object for each
 * PI_DialogsEnum value and, on request, resets and starts the one that matches a given enum
 * container. The sound manager and the three characters must be set through the Init methods
 * before Start, because every dialog is constructed with them in SetDialogsInContainer. The level
 * controller sets them from its Awake. StartDialog returns the dialog's time so the caller can
 * wait until the line ends before its next step.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.Character;
using AirportNew.TypeOfDialogEnumContainer;
using System.Collections.Generic;
using UnityEngine;
using AirportNew.CommonInterfaces;
using AirportNew.SoundManager;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public class PI_DialogController : ADialogController, I_PI_DialogControllerInitData
    {
        /// <summary>
        /// These characters are passed to the dialogs only once, in SetDialogsInContainer.
        /// Assigning a new character afterwards does not change the dialogs already built.
        /// </summary>
        private ACharacter _pilot;
        private ACharacter _pilotSecond;
        private ACharacter _dispatcher;
        /// <summary>
        /// Holds one reusable dialog per enum value, filled once in Start. Lookups hand back these
        /// same instances, which is why GetDialog resets each one before use.
        /// </summary>
        private readonly Dictionary<PI_DialogsEnum, ADialog> _dialogContainer = new Dictionary<PI_DialogsEnum, ADialog>();

        /// <summary>
        /// The dialogs are built before base.Start runs, so the container is already filled when
        /// the base start logic executes.
        /// </summary>
        protected override void Start()
        {
            SetDialogsInContainer();
            base.Start();
        }

        public override void AssertVariables()
        {

        }

        public void InitSoundManager(ISoundManager soundManager)
        {
            _soundManager = soundManager;
        }

        public void InitPilot(ACharacter pilot)
        {
            _pilot = pilot;
        }

        public void InitPilotSecond(ACharacter pilotSecond)
        {
            _pilotSecond = pilotSecond;
        }

        public void InitDispatcher(ACharacter dispatcher)
        {
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// StopAllCoroutines runs first, so a line still playing on this component is cut off
        /// before the new one starts. The returned time is how long the level controller's chain
        /// waits before its next link.
        /// </summary>
        public override float StartDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            StopAllCoroutines();
            _dialog = GetDialog(dialogEnumContainer);
            StartCoroutine(DialogCoroutine());
            return _dialog.GetTimeOfDialog();
        }

        /// <summary>
        /// Any container that is not a PI_DialogEnumContainer makes the cast null, and the call
        /// throws. An enum with no entry throws KeyNotFoundException.
        /// </summary>
        protected override ADialog GetDialog(ITypeOfDialogEnumContainer dialogEnumContainer)
        {
            PI_DialogsEnum dialogEnum = (dialogEnumContainer as PI_DialogEnumContainer).GetDialogEnum();
            ADialog adialog = _dialogContainer[dialogEnum];
            adialog.SetDialogToInitialState();
            return adialog;
        }

        /// <summary>
        /// Uses Add, so a second call would throw on the first duplicate key. Each entry reads
        /// _soundManager and one of the three characters at this moment, so all of them must
        /// already be set.
        /// </summary>
        protected override void SetDialogsInContainer()
        {
            _dialogContainer.Add(PI_DialogsEnum.ENABLE_BATTERIES_CHECK_ELECTRICITY, new PI_EnableBatteriesCheckElectricity(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.ELECTRICITY_IS_OK, new PI_ElecticityIsOk(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.CHECK_COMMUNICATION_WITH_DISPATCHER, new PI_CheckCommunicationWithDispatcher(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.DISPATCHER_HOW_DO_YO_HEAR_ME, new PI_DispatcherDoYoHearMe(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.LOUD_AND_CLEAR, new PI_LoudAndClear(_soundManager, _dispatcher));
            _dialogContainer.Add(PI_DialogsEnum.COMMUNICATION_IS_OK, new PI_CommunicationIsOk(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.CHECK_HYDRAULICS, new PI_CheckHydraulics(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.HYDRAULICS_IS_OK, new PI_HydraulicsIsOk(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.ENABLE_FUEL_PUMPS_CHECK_FUEL_TANKS, new PI_EnableFuelPumpsCheckFuelTanks(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.PUMPS_ARE_OK_FUEL_TANKS_FULL, new PI_PumpsAreOkFuelTanksAreFull(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.PREFLIGHT_INSPECTION_COMPLETE, new PI_PreflightInspectionComplete(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.BOART_IS_REQUESTING_PERMISSION_TO_TAKE_OFF, new PI_BoardIsRequestingPermissionToTakeOff(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.PERMISSION_TO_TAKE_OFF_GRANTED, new PI_PermissionToTakeOffGranted(_soundManager, _dispatcher));
            _dialogContainer.Add(PI_DialogsEnum.THANK_YOU_STARTING_TO_TAKE_OFF, new PI_ThankYouStartingToTakeOff(_soundManager, _pilotSecond));
            _dialogContainer.Add(PI_DialogsEnum.INCREASE_THRUST_OF_ALL_ENGINES, new PI_IncreaseThrustOfAllEngines(_soundManager, _pilot));
            _dialogContainer.Add(PI_DialogsEnum.ENGINES_THRUST_AT_MAX, new PI_EnginesThrustAtMax(_soundManager, _pilotSecond));
        }
    }
}
