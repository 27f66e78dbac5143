/*
 * Shows hint prompts over the item the player should buy, but only in the two-plus variant of the
 * game. The level controller sets the flag and the target item, then starts and stops the prompts
 * through this class, and the work is done by a handler created in Awake.
 */
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.DutyFreeMiniGame
{
    public class DutyFreeMiniGamePromptsController : ABasePromptsController, IHinting, ITypeOfGameSettable, IDutyFreeMiniGamePromptsController
    {
        private IPromptsHandler _promptsHadler;
        public DutyFreeMiniGamePromptsController()
        {

        }
        void Awake()
        {
            // The handler exists only after Awake, so SetItemToPrompt must not run earlier. The
            // level controller calls it from Start.
            _promptsHadler = new PromptsHandlerDutyFreeMiniGameInShop();
        }

        public override void AssertVariables()
        {

        }


        public void SetItemToPrompt(AInteractingElement item)
        {
            _promptsHadler.SetCloudToHandle(item);
        }
        public void StartShowPromptsInLevel()
        {
            // When two-plus is not chosen, both start and stop do nothing, so the five-plus
            // variant never shows prompts.
            if (_isTwoPlusChosen)
            {
                _promptsHadler.StartShowPrompts();
            }
        }
        public void StopShowPromptsInLevel()
        {
            if (_isTwoPlusChosen)
            {
               _promptsHadler.StopShowPrompts();
            }
        }

        public void SetIsTwoPlusChosen(bool detector)
        {
            _isTwoPlusChosen = detector;
        }
    }
}
