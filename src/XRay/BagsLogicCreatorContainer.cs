/*
 * Groups the bag-in-X-ray setter, the table bag creator and a fixed count of four bags on the
 * track.
 */
namespace XRay
{
    public class BagsLogicCreatorContainer
    {
        public ISetBagInXRay1 bagInXRayScreenSetter;

        public ABagOnTableCreatorLogic bagOnTableCreatorLogic;

        public const int numOfBagsOnTrack = 4;
    }
}
