/*
 * Serializable data for a bag on the track: its color, type, a forbidden flag and random image
 * indexes that are generated once per instance.
 */
using System;
using AirportEnums;
using AirportEnums.TypeOfBagsEnum;
using UnityEngine;
using Random = UnityEngine.Random;

namespace XRay
{
    [Serializable]
    public class BagOnTrackRealization
    {
        #region Script Parameters
        private const int minToRandom = 0;
        private const int maxConstInt = 26;

        public ColorEnums collor;
        public TypeOfBagsEnum typeOfBag;

        private bool isInitArray = false;

        public int[] imageIndexes;

        #endregion

        #region Constructor methods
        public BagOnTrackRealization() { }

        #endregion

        public int[] ImageIndexes => this.imageIndexes;

        public bool IsForbidden { get; set; } = false;

        public void SetRandomIndexes()
        {
            if (!isInitArray)
            {
                // Types whose numeric value is below 3 get two indexes; the rest get one.
                var length = (int)typeOfBag < 3 ? 2 : 1;
                this.imageIndexes = new int[length];

                isInitArray = !isInitArray;

                var prevValue = -1;

                for (var index = 0; index < imageIndexes.Length; index++)
                {
                    // Integer Random.Range returns 0 to 25, and a draw equal to the previous entry
                    // is retried, so two entries always differ. For example, 7 is kept, a second 7
                    // is discarded, then 12 gives [7, 12].
                    while (true)
                    {
                        var randIndex = Random.Range(minToRandom, maxConstInt);
                        if (randIndex != prevValue)
                        {
                            prevValue = randIndex;
                            break;
                        }
                    }

                    this.imageIndexes[index] = prevValue;
                }
            }
        }
    }
}
