/*
 * Holds the five cockpit panels set in the Inspector and forwards the level controller's calls to
 * them, casting each panel to the interface that call needs. The level controller passes in the
 * return-visit flag, the intermediary and the dialog controller from its Awake. Its chain steps
 * later unblock the panels one at a time.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.GamesInsidePlane.PreflightInspection.I_ExportParams;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PreflightInspection
{
    public class PI_TapController : MonoBehaviour, I_PI_TapControllerExportParams, I_PI_TapControllerInitData, I_PI_TapController
    {
        [SerializeField]
        private PI_ABasePanel _panelLeft;
        [SerializeField]
        private PI_ABasePanel _panelCenter;
        [SerializeField]
        private PI_ABasePanel _panelRight;
        [SerializeField]
        private PI_ABasePanel _panelDispatcher;
        [SerializeField]
        private PI_ABasePanel _panelLeverBig;

        private void Start()
        {
            AssertVariables();
        }

        private void AssertVariables()
        {

        }

        /// <summary>
        /// Every panel receives the same intermediary. A panel that does not implement the cast
        /// interface yields null and makes this call throw.
        /// </summary>
        public void InitIntermediary(PI_Intermediary intermediary)
        {
            (_panelLeft as I_PI_PanelInitData).InitIntermediary(intermediary);
            (_panelCenter as I_PI_PanelInitData).InitIntermediary(intermediary);
            (_panelRight as I_PI_PanelInitData).InitIntermediary(intermediary);
            (_panelDispatcher as I_PI_PanelDispatcherInitData).InitIntermediary(intermediary);
            (_panelLeverBig as I_PI_PanelLeverBigInitData).InitIntermediary(intermediary);
        }

        /// <summary>
        /// Only the dispatcher panel receives the dialog controller.
        /// </summary>
        public void InitDialogController(IDialogController dialogController)
        {
            (_panelDispatcher as I_PI_PanelDispatcherInitData).InitDialogController(dialogController);
        }

        /// <summary>
        /// Only the dispatcher panel is told whether this is a return visit.
        /// </summary>
        public void SetIsSceneEnteredSecondTimeExport(bool boolValue)
        {
            (_panelDispatcher as I_PI_PanelDispatcherExportParams).SetIsSceneEnteredSecondTime(boolValue);
        }

        public void UnblockButtonsOfPanelLeft()
        {
            (_panelLeft as I_PI_Panel).SetPanelAsUnblocked();
        }

        public void UnblockButtonsOfPanelCenter()
        {
            (_panelCenter as I_PI_Panel).SetPanelAsUnblocked();
        }

        public void UnblockButtonsOfPanelRight()
        {
            (_panelRight as I_PI_Panel).SetPanelAsUnblocked();
        }

        public void UnblockPanelDispatcher()
        {
            (_panelDispatcher as I_PI_PanelDispatcher).SetPanelAsUnblocked();
        }

        public void UnblockPanelLeverBig()
        {
            (_panelLeverBig as I_PI_PanelLeverBig).SetPanelAsUnblocked();
        }

        /// <summary>
        /// Called on the return visit. It covers the left, center and right panels, not the
        /// dispatcher or lever panels.
        /// </summary>
        public void RestorePanelsLookAsItWasFirstTimeCompleted()
        {
            (_panelLeft as I_PI_Panel).RestorePanelLookAsItWasFirstTimeCompleted();
            (_panelCenter as I_PI_Panel).RestorePanelLookAsItWasFirstTimeCompleted();
            (_panelRight as I_PI_Panel).RestorePanelLookAsItWasFirstTimeCompleted();
        }
    }
}
