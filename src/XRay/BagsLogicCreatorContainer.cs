namespace XRay
{
    public class BagsLogicCreatorContainer
    {
        public ISetBagInXRay bagInXRayScreenSetter;

        public ABagOnTableCreatorLogic bagOnTableCreatorLogic;

        public const int numOfBagsOnTrack = 4;
    }
}
