/*
 * Wraps a single integer that starts at zero or at a given value and changes only by steps of one
 * or a reset to zero; no bounds are enforced.
 */
namespace Airport
{
    public class Counter1
    {
        private int counter;

        public Counter1()
        {
            counter = 0;
        }

        public Counter1(int value)
        {
            counter = value;
        }

        public void Increment()
        {
            counter++;
        }

        public void Decrement()
        {
            counter--;
        }

        public void SetCounterToZerro()
        {
            counter = 0;
        }

        public int GetCounter()
        {
            return counter;
        }
    }
}
