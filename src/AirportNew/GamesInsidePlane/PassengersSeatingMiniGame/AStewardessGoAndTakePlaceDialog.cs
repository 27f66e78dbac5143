/*
 * Adds a ticket-color phrase to the stewardess dialog. SetInfoAboutTicketColor stores a color, and
 * ColorOfChair plays the voice clip that _colorContainer maps to that color, padded by the offset.
 * YourPlaceIs plays a fixed clip and can be overridden.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using System.Collections.Generic;

    using AirportNew.AirportEnums;
    using AirportNew.SoundManager;
    using AirportNew.Character;
    using AirportNew.AirportEnums.PassengerSeatingMiniGameEnum;
    
    public abstract class AStewardessGoAndTakePlaceDialog : AStewardessDialog
    {
        protected ColorsEnum _currentColor;

        protected Dictionary<ColorsEnum, string> _colorContainer;

        public AStewardessGoAndTakePlaceDialog(ISoundManager soundManager, 
                                               ACharacter stewardess
                                              )
                                              : base(soundManager, stewardess)
        {
            // Both calls dispatch to the derived type's overrides before any derived constructor
            // body has run, so FillListOfDialogs and CountTimeOfThisDialog overrides must not rely
            // on fields that a derived constructor sets.
            FillListOfDialogs();
            InitAndFillColorContainer();

            CountTimeOfThisDialog();
        }

        public void SetInfoAboutTicketColor(ColorsEnum color)
        {
            _currentColor = color;
        }

        protected virtual float YourPlaceIs()
        {
            float p_time = _soundManager.PlayVoice("sds-2");
            return p_time;
        }

        /// <summary>
        /// SetInfoAboutTicketColor must run before this step. A color with no entry in
        /// _colorContainer makes the indexer throw KeyNotFoundException.
        /// </summary>
        protected float ColorOfChair()
        {
            float p_time = _soundManager.PlayVoice(_colorContainer[_currentColor]);
            return p_time + _offset.GetOffset();
        }

       

        /// <summary>
        /// Eight colors are mapped. A new dictionary is built on each call, so a repeat call
        /// replaces the map instead of throwing on duplicate keys.
        /// </summary>
        protected void InitAndFillColorContainer()
        {
            _colorContainer = new Dictionary<ColorsEnum, string>();
            _colorContainer.Add(ColorsEnum.ORANGE, "sds-4");
            _colorContainer.Add(ColorsEnum.YELLOW, "sds-5");
            _colorContainer.Add(ColorsEnum.GREEN, "sds-6");
            _colorContainer.Add(ColorsEnum.BLUE_LIGHT, "sds-7");
            _colorContainer.Add(ColorsEnum.BLUE_DARK, "sds-8");
            _colorContainer.Add(ColorsEnum.VIOLET, "sds-9");
            _colorContainer.Add(ColorsEnum.BLACK, "sds-10");
            _colorContainer.Add(ColorsEnum.GRAY, "sds-12");
        }
    }
}
