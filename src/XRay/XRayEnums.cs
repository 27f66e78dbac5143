using UnityEngine;

namespace XRay
{
    /// <summary>
    /// Class that helps to count bags on scanner
    /// </summary>
    public class CounterOfBagsOnScaner
    {
        const int maxBags = 4;

        public int counter;
        public CounterOfBagsOnScaner()
        {
            counter = 0;
        }

        public CounterOfBagsOnScaner(int value)
        {
            counter = value;
        }

        /// <summary>
        /// Sees if this bag is not last.
        /// </summary>
        /// <returns>Returns true if it is last bag 
        /// in this scene. by all is not.
        /// </returns>
        public bool IsMaxBagWasOnTrack()
        {
            bool isIt = counter == maxBags;
            return isIt;
        }

        public void IncrementBagCounter()
        {
            counter++;
        }
    }

    public class CounterOfCollecterThings
    {
        const int countOfThingsToCollect = 10;

        private int count;
        public CounterOfCollecterThings()
        {
            count = 0;
        }

        public void Increment()
        {
            count++;
        }

        public bool IsMaxThingsCollected()
        {
            return count == countOfThingsToCollect;
        }

        public bool IsCollectedAllThingsExceptForbidden()
        {
            return count == countOfThingsToCollect - 1;
        }

        public void SetCountToZero()
        {
            count = 0;
        }
    }
}
