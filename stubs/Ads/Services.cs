// Stand-in for the analytics, rate-me, push-news and billing services: analytics calls are dropped, no dialog or news is shown, and a purchase is never made.
using System;
using UnityEngine;

namespace FenveFen
{
    public static class AnalyticsManager
    {
        public static void LogEvent(AnalyticsEvents e, string value) { }
    }
}

namespace RateMePlugin
{
    public class RateMeModule
    {
        public static RateMeModule Instance { get; } = new RateMeModule();

        // Returns whether a rating dialog was shown: never.
        public bool ShowDialogue(bool a, bool b) => false;
    }
}

namespace Assets.Game.FlightControl.Scripts._Telvivik
{
    // 1 once the flight game is bought; nothing here buys it.
    public static class ManagerGamePurchase
    {
        public static int FLIGHT_ENABLED = 0;
        public static event Action OnGameEnabled;
    }
}

public class GoogleAnalytics
{
    public static GoogleAnalytics Instance { get; } = new GoogleAnalytics();
    public void LogScreen(string screen) { }
}

public class ObtavelPushService
{
    public static ObtavelPushService Instance { get; } = new ObtavelPushService();
    public bool AreNewsAvailable() => false;
}

public class BillingManager
{
    public enum Products { SKU_FLIGHT_LEVEL }

    public static BillingManager Instance { get; } = new BillingManager();

    // No store is reachable: the product stays unpaid and nothing is granted.
    public void Purchase(Products product) => Debug.Log("Billing: " + product + " not purchased");
}
