/*
 * Mutable wrapper around a single float offset, read with GetOffset and replaced with SetOffset;
 * the parameterless constructor leaves it at 0.
 */
namespace AirportNew.PrimitiveTypesInWrappers.Airport
{
    public class Offset
    {
        private float _offset;

        public Offset()
        {

        }

        public Offset(float offset)
        {
            _offset = offset;
        }

        public float GetOffset()
        {
            return _offset;
        }

        public void SetOffset(float offset)
        {
            _offset = offset;
        }
    }
}
