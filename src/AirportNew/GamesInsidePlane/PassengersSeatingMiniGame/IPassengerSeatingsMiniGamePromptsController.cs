/*
 * Seating-game hints: given the colour to prompt, the colours for all prompt clouds and the click
 * elements to attach to, it returns the current APromptObject. Start and stop come from IHinting,
 * and the two-plus flag from ITypeOfGameSettable.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.CommonInterfaces;

namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    public interface IPassengerSeatingsMiniGamePromptsController : IHinting, ITypeOfGameSettable
    {
        void SetColorToShowPrompts(ColorsEnum color);
        void SetColorsToAllCloudsPrompts(ColorsEnum[] color);
        void SetScriptsToPromptsClouds(List<APassengerSeatingMiniGameClickElement> elements);
        APromptObject GetCurrentPrompt();
    }
}
