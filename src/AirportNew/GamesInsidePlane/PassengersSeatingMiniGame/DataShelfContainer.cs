/*
 * Wraps the position a passenger walks to before throwing luggage onto a shelf; it is set once in
 * the constructor and read back unchanged.
 */
namespace AirportNew.GamesInsidePlane.PassengersSeatingMiniGame
{
    using UnityEngine;

    public class DataShelfContainer
    {
        private Vector3 _postiotionFromThrow;

        public DataShelfContainer(Vector3 postiotionFromThrow)
        {
            _postiotionFromThrow = postiotionFromThrow;
        }

        public Vector3 GetPositionToGoToThrow()
        {
            return _postiotionFromThrow;
        }
    }
}
