/*
 * Taps a locked level block and checks that the purchase flow starts while the flight game stays
 * locked.
 */
using Assets.Game.FlightControl.Scripts._Telvivik;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FlightPurchaseTests : GameTest
    {
        public FlightPurchaseTests() : base("Map") { }

        [Fact]
        public void TappingTheLockedLevelAsksForThePurchaseAndTheLevelStaysLocked()
        {
            MainCamera();
            var game = new GameObject("FlightGame");
            var entry = game.AddComponent<SphereCollider>();
            entry.enabled = false;
            // The block is tagged "lvl_block"; PurchaseGameButton on it is given the game object.
            var block = new GameObject("LockedLevel") { tag = "lvl_block" };
            block.AddComponent<BoxCollider>();
            block.AddComponent<PurchaseGameButton>().Game = game;
            // One frame runs before the tap.
            Engine.Frame();

            ClickAt(block.transform.position);

            Assert.Contains("OnButtonCLick", Log);
            Assert.Contains(Log, line => line.Contains("SKU_FLIGHT_LEVEL"));
            // The purchase doesn't complete here, so the flag stays 0, the block stays shown and
            // the entry collider stays off.
            Assert.Equal(0, ManagerGamePurchase.FLIGHT_ENABLED);
            Assert.True(block.activeSelf);
            Assert.False(entry.enabled);
        }
    }
}
