/*
 * Sets up per-scene parameters. For the preflight and security scenes it writes 0 to a PlayerPrefs
 * key. For the security and feeding scenes it gives the passengers in Passengers shuffled ticket
 * colors. Other scenes change nothing.
 */
using System.Collections.Generic;
using AirportNew.AirportEnums;
using AirportNew.Character;
using UnityEngine;
using Debug = System.Diagnostics.Debug;

namespace Assets.Game._Airport_New.Scripts._Telvivik
{
    class ParametersLoader : MonoBehaviour
    {
        public List<ACharacter> Passengers;

        public void SetParameters(FenveFen.Scenes scene)
        {
            switch (scene)
            {
                case FenveFen.Scenes.PreflightInspection:
                    if (!PlayerPrefs.HasKey(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME))
                    {
                        PlayerPrefs.SetInt(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME, 0);
                    }
                    // The key holds 0 after every entry to this scene, whether or not it existed
                    // before.
                    PlayerPrefs.SetInt(Airport3Parameters.PREFLIGHT_SCENE_ENTERED_SECOND_TIME, 0);
                    break;

                case FenveFen.Scenes.SecurityMeasures:
                    if (!PlayerPrefs.HasKey(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME))
                    {
                        PlayerPrefs.SetInt(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME, 0);
                    }
                    PlayerPrefs.SetInt(Airport3Parameters.SM_SCENE_ENTERED_SECOND_TIME, 0);
                    ColorAndRowsSetOperations();
                    break;

                case FenveFen.Scenes.FeedPassengers:
                    ColorAndRowsSetOperations();
                    break;
            }
        }

        private void ColorAndRowsSetOperations()
        {
            // Six colors are built by cycling through the enum values in the order Enum.GetValues
            // returns them; with four values the array is v0, v1, v2, v3, v0, v1.
            int AmountOfCharacters = 6;
            ColorsEnum[] colors = new ColorsEnum[AmountOfCharacters];
            System.Array values = System.Enum.GetValues(typeof(ColorsEnum));
            for (int i = 0; i < AmountOfCharacters; i++)
            {
                colors[i] = (ColorsEnum)values.GetValue(i % values.Length);
            }
            SetColors(colors);
        }

        public void SetColors(ColorsEnum[] colors)
        {
            FenveFen.Utils.Shuffle(colors);

            ColorsEnum color;
            for (int i = 0; i < Passengers.Count; i++)
            {
                // Passengers get colors by index, so the list must not hold more entries than the
                // array.
                color = colors[i];
                // For a null entry, or one that is not a PassengerInPlane, the as cast yields
                // null. The resulting NullReferenceException is caught and logged, and the loop
                // continues with the next passenger.
                try
                {
                    (Passengers[i] as PassengerInPlane).SetColorOfTicket(color);
                    (Passengers[i] as PassengerInPlane).SetColorOfBagLabel(color);
                }
                catch (System.NullReferenceException e)
                {
                    print("null");
                }
            }
        }
    }
}
