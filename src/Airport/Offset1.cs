/*
 * Holds one read-only float offset that is set at construction and defaults to 0.3 when none is
 * given.
 */
namespace Airport
{
    public class Offset1
    {
        private float offset;

        public Offset1()
        {
            offset = 0.3f;
        }

        public Offset1(float offset)
        {
            this.offset = offset;
        }

        public float GetOffset()
        {
            return offset;
        }
    }
}
