/*
 * Manages prompt objects. On awake it shrinks them to zero scale; it then gives them colors and
 * click elements, and shows or stops prompts for the one whose color matches the current
 * passenger, through a handler picked by the two-plus flag. The usual order is OnAwake,
 * SetIsTwoPlusChosen, the color and element setters, SetColorToShowPrompts, and then
 * StartShowPromptsInLevel. StopShowPromptsInLevel uses the same handler, so it also needs
 * SetIsTwoPlusChosen to have run.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.CommonAbstractClasses;
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public class PassengerSeatingsMiniGamePromptsController : ABasePromptsController, IAwakable, IHinting,
        ITypeOfGameSettable, IPassengerSeatingsMiniGamePromptsController
    {
        [SerializeField] private List<APromptObject> _promptsObject;
        private ColorsEnum _currentPassColor;
        private IPromptsHandler _promptsHadler;

        public void OnAwake()
        {
            for (var i = 0; i < _promptsObject.Count; i++)
            {
                _promptsObject[i].OnAwake();
                // At zero scale the prompts stay invisible until a handler shows them.
                _promptsObject[i].SetScaleToZero();
            }
        }

        public override void AssertVariables()
        {
            
        }

        public void SetColorToShowPrompts(ColorsEnum color)
        {
            _currentPassColor = color;
        }

        public void SetColorsToAllCloudsPrompts(ColorsEnum[] color)
        {
            // The color array is indexed by prompt, so it needs at least as many entries as there
            // are prompts.
            for (var i = 0; i < _promptsObject.Count; i++)
            {
                _promptsObject[i].SetColor(color[i]);
            }
        }

        public void SetScriptsToPromptsClouds(List<APassengerSeatingMiniGameClickElement> elements)
        {
            // Elements are matched to prompts by index, so more elements than prompts would go out
            // of range.
            for (var i = 0; i < elements.Count; i++)
            {
                _promptsObject[i].SetActiveElement(elements[i]);
            }
        }

        public void SetIsTwoPlusChosen(bool detector)
        {
            _isTwoPlusChosen = detector;
            // The handler is created only on the first call, and later calls update just the flag.
            if (ReferenceEquals(null, _promptsHadler))
            {
                if (_isTwoPlusChosen)
                {
                    _promptsHadler = new PromptsHandlerPassengerSeatingMiniGameTwoPlus();
                }
                else
                {
                    _promptsHadler = new PromptsHandlerPassengerSeatingMiniGameFivePlus();
                }
            }
        }

        public void StartShowPromptsInLevel()
        {
            for (var i = 0; i < _promptsObject.Count; i++)
            {
                // The first prompt with the passenger's color wins. If none matches, nothing is
                // shown.
                if (_promptsObject[i].GetColor() == _currentPassColor)
                {
                    _promptsHadler.SetPromptObjectToHadnler(_promptsObject[i]);
                    _promptsHadler.StartShowPrompts();
                    break;
                }
            }
        }

        public APromptObject GetCurrentPrompt()
        {
            for (var i = 0; i < _promptsObject.Count; i++)
            {
                if (_promptsObject[i].GetColor() == _currentPassColor)
                {
                    return _promptsObject[i];
                }
            }
            // Null is returned when no prompt has the current passenger color.
            return null;
        }

        public void StopShowPromptsInLevel()
        {
            _promptsHadler.StopShowPrompts();
        }
    }
}
