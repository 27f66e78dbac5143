/*
 * Character side of the feed-passengers game: stewardess movement and trolley steps each return a
 * float time, and passengers are seated from a list of exported names.
 */
using System.Collections.Generic;
using AirportNew.Character;

namespace AirportNew.GamesInsidePlane.FeedPassengersMiniGame
{
    public interface IFP_CharacterController
    {
        ACharacter GetStewardess();
        float StartMoveStewardess();
        float MoveStewardessOutOfCamera();
        float TakeStewardessHandOnTrolley();
        float TakeStewardessHandOffTrolley();
        /// <summary>
        /// A permission read here has a separate setter, SetCantChangeProducts, with no matching
        /// call to set it back.
        /// </summary>
        bool CanChangeProducts();
        void SetNamesOfPassengersExport(List<string> namesOfPassengers);
        void SitPassengers();
        void SetCantChangeProducts();
        void StopStewardess();
        /// <summary>
        /// Joy and sad animations pick a passenger by int index.
        /// </summary>
        void SetJoyAnimOfCharacter(int index);
        void SetSadAnimOfCharacter(int index);
    }
}
