/*
 * Registers itself in Services1 under its own type and removes itself on deregistration. Its
 * Awake, Start and assertion hooks do nothing, so it holds no state or behaviour beyond being
 * reachable through the locator.
 */
using UnityEngine;

namespace XRay
{
    public class GameWithItemsSetterController1 : ServiceLocator.AServices1
    {
        /// <summary>
        /// Gives an ability to set game with items state
        /// </summary>
        public GameWithItemsSetterController1()
        {

        }

        protected override void AssertVariables()
        {
        }
        protected override void InitAwake()
        {

        }

        protected override void InitStart()
        {
        }

        protected override void RegisterService()
        {
            ServiceLocator.Services1.Instanсe.Add<GameWithItemsSetterController1>(this);
        }

        protected override void DeregisterService()
        {
            ServiceLocator.Services1.Instanсe.Remove<GameWithItemsSetterController1>();
        }
    }
}
