/*
 * Mutable int counter starting at 0 or a given value, stepped by one with Increment and Decrement
 * or reset to 0; nothing stops it going below zero.
 */
namespace AirportNew.PrimitiveTypesInWrappers
{
    public class Counter
    {
        private int _counter;

        public Counter()
        {
            _counter = 0;
        }

        public Counter(int value)
        {
            _counter = value;
        }

        public void Increment()
        {
            _counter++;
        }

        public void Decrement()
        {
            _counter--;
        }

        public void SetCounterToZerro()
        {
            _counter = 0;
        }

        public int GetCounter()
        {
            return _counter;
        }
    }
}
