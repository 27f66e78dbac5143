/*
 * A serializable record of a bag's color and size type, with a lazily built array of random image
 * indexes.
 */
using UnityEngine;

namespace GamesWithBags
{
    [System.Serializable]
    public class BagOnTrack
    {
        public AirportEnums.ColorEnums collor;
        public AirportEnums.TypeOfBagsEnum.TypeOfBagsEnum typeOfBag;

        private bool isInitArray;

        public int[] imageIndexes;

        public int[] ImageIndexes
        {
            get
            {
                return imageIndexes;
            }
        }

        public bool IsForbidden { get; set; }
        

        public void SetRandomIndexes()
        {
            if (!isInitArray)
            {
                int arrayLenth;

                // Size types whose underlying value is below 3 get two indexes, and the others get
                // one. The array is built only once, so later calls keep it.
                if ((int)typeOfBag < 3)
                {
                    arrayLenth = 2;
                }
                else
                {
                    arrayLenth = 1;
                }

                imageIndexes = new int[arrayLenth];
                isInitArray = true;

                int firstCorrectRandom = -1;
                int secondCorrectRandom = 0;

                // Draws from 0–24 and rejects a value equal to the previously accepted one, so two
                // indexes always differ. For example, draws 7, 7, 12 give [7, 12].
                while (secondCorrectRandom < imageIndexes.Length)
                {
                    int firstRandom = Random.Range(0, 25);
                    if (firstRandom != firstCorrectRandom)
                    {
                        firstCorrectRandom = firstRandom;
                        imageIndexes[secondCorrectRandom] = firstRandom;
                        secondCorrectRandom++;
                    }
                }
            }
        }
    }
}
