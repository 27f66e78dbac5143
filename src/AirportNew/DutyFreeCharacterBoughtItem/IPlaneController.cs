/*
 * Plane contract with two Init overloads, one taking a float time, plus MakeActions.
 */
namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public interface IPlaneController
    {
        void Init(float time);
        void Init();
        void MakeActions();
    }
}
