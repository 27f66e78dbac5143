/*
 * Judges each tap on a shop item. It plays a tap sound and then, through the intermediary that the
 * level controller supplies, fires either the correct-item actions or the wrong-item action. A
 * single enum container, created in Awake, is refilled before each dispatch.
 */
using AirportNew.CommonAbstractClasses;
using UnityEngine;
using AirportNew.TypeOfActionsEnumContainer;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeTapMiniGameController : ABaseController,IDutyFreeTapMiniGameController
    {
        private AIntermediary _intermediary;
        private DutyFreeMiniGameActionEnumContainer _actionEnumContainer;
        public DutyFreeTapMiniGameController()
        {

        }
        public override void AssertVariables()
        {

        }
        void Awake()
        {

            _actionEnumContainer = new DutyFreeMiniGameActionEnumContainer();
        }

        public void ReceiveClickElementAndCheckIt(IClickItemInDutyFreeMiniGame clickElement)
        {
            // The sound plays on every tap that reaches this controller, whether the item is right
            // or wrong.
            AudioController.PlaySound("Syvenir",AudioController.StreamGroup.FX, 1f, false);

            if (clickElement.IsThisElementNeedToBuy())
            {
                // The pay action runs first, which disables the items and starts the pay phrase.
                // Prompts are stopped only afterwards.
                _actionEnumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.CAN_PAY_DIALOG_ACTION);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
                _actionEnumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.STOP_PROMPTS);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
            }
            else
            {
                // A wrong choice leaves the prompts running, so hints keep showing after a
                // mistake.
                _actionEnumContainer.SetDutyFreeActionsEnum(AirportEnums.DialogsDutyFreeEnum.DutyFreeInShopMimiGameActionsEnum.NOT_YOUR_ITEM_DIALOG_ACTION);
                _intermediary.InvokeLoadLevelAndOtherActions(_actionEnumContainer);
            }
        }

        /// <summary>
        /// This must be set before the first tap, because ReceiveClickElementAndCheckIt uses it
        /// without checking.
        /// </summary>
        public void SetIntermediaryIvoker(AIntermediary intermediary)
        {
            _intermediary = intermediary;
        }
    }
}
