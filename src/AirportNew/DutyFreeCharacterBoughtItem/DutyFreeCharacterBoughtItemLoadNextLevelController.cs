/*
 * Fills the ILoadLevelController slot for this scene; LoadNextLevel does nothing, and the level
 * controller switches scenes itself.
 */
using AirportNew.CommonInterfaces;
using UnityEngine;

namespace AirportNew.DutyFreeCharacterBoughtItem
{
    public class DutyFreeCharacterBoughtItemLoadNextLevelController : MonoBehaviour, ILoadLevelController
    {
        public void LoadNextLevel()
        {
        }
    }
}
