/*
 * Shared enums for the ads and analytics layer: analytics event kinds, the keys under which ad
 * unit and account IDs are handed to providers, the ad networks, and the game's scenes.
 * ProviderParams members are grouped by network, and IHomeAdsProvider.SetHomeAdsIDs takes one of
 * these keys together with an array of IDs. Every enum here is numbered implicitly. Inserting a
 * member therefore shifts the integer value of every later member, which matters wherever the
 * values are stored, serialized or compared as numbers. Appending at the end keeps existing values
 * stable.
 */
namespace FenveFen
{
    /// <summary>
    /// Represents list of analytics events to log .
    /// </summary>
    public enum AnalyticsEvents
    {
        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        StartApplication,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        CloseApplication,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        LogScreen,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        BannerClicked,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        InterstitialClicked,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        OpenPub,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        OpenPromo,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        Custom,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        NeatPlugError,

        /// <summary>
        ///     Valid for analytics services.
        /// </summary>
        HomeAdsError,

        /// <summary>
        /// Valid for analytics services.
        /// </summary>
        LevelComplete
    }

    /// <summary>
    /// Represent list of ads parameters for AdsManager.
    /// </summary>
    public enum ProviderParams
    {
        /// <summary>
        ///  HomeAds Banner
        /// </summary>
        HOMEADS_BANNER_ID,

        /// <summary>
        /// HomeAds Interstitial
        /// </summary>
        HOMEADS_INTERSTITIAL_ID,

        /// <summary>
        ///     HomeAds Native
        /// </summary>
        HOMEADS_NATIVE_ID,

        /// <summary>
        ///     HomeAds Rewarded
        /// </summary>
        HOMEADS_REWARDED_ID,

        /// <summary>
        /// NeatPlug Banner
        /// </summary>
        NEATPLUG_BANNER_ID,

        /// <summary>
        /// NeatPlug Interstitial
        /// </summary>
        NEATPLUG_INTERSTITIAL_ID,

        /// <summary>
        /// HomeAds AdMob Banner
        /// </summary>
        GOOGLEADS_BANNER_ID,

        /// <summary>
        /// HomeAds AdMob Interstitial
        /// </summary>
        GOOGLEADS_INTERSTITIAL_ID,

        /// <summary>
        /// HomeAds AdMob Native
        /// </summary>
        GOOGLEADS_NATIVE_ID,

        /// <summary>
        ///     HomeAds AdMob Rewarded
        /// </summary>
        GOOGLEADS_REWARDED_ID,

        /// <summary>
        ///     HomeAds MobFox Banner
        /// </summary>
        MOBFOX_BANNER_ID,

        /// <summary>
        /// HomeAds MobFox Interstitial
        /// </summary>
        MOBFOX_INTERSTITIAL_ID,

        /// <summary>
        /// Kidoz Publisher ID
        /// </summary>
        KIDOZ_PUB_ID,

        /// <summary>
        ///     Kidoz Security Token
        /// </summary>
        KIDOZ_SECURITY_TOKEN
    }

    /// <summary>
    /// Represent list of way to tap on related ad for some ads network.
    /// </summary>
    public enum AdNetwork
    {
        /// <summary>
        /// NeatPlug interstitial ad.
        /// </summary>
        NeatPlug,

        /// <summary>
        /// Admob interstitial ad.
        /// </summary>
        GoogleAds,

        /// <summary>
        /// HomeAds interstitial ad.
        /// </summary>
        HomeAds,

        /// <summary>
        /// MobFox interstitial ad.
        /// </summary>
        MobFox,

        /// <summary>
        /// Kidoz interstitial ad.
        /// </summary>
        Kidoz
    }

    /// <summary>
    /// Scene identifiers are numbered implicitly from InitScene at 0; for example, Scene1 is 6,
    /// Scene6_1 is 11, Scene6_2 is 12 and FlightControl is 42.
    /// </summary>
    public enum Scenes
    {
        InitScene,
        OBTAVEL_Splash,
        Push,
        MainMenu,
        NewAdsDemo,
        RateMeScene,
        Scene1,
        Scene2,
        Scene3,
        Scene4,
        Scene5,
        /// <summary>
        /// Scene six has two members, Scene6_1 and Scene6_2, where each other numbered scene has
        /// one.
        /// </summary>
        Scene6_1,
        Scene6_2,
        Scene7,
        Scene8,
        Scene9,
        Scene10,
        BuildSceneToDalrivik,
        LoadDevelopScene,
        /// <summary>
        /// The duty-free group runs from 19 to 25: the shop, a bought-item scene, a mini-game and
        /// four payment mini-games split by card or money and by FivePlus or TwoPlus.
        /// </summary>
        DutyFree,
        DutyFreeCharacterBoughtItem,
        DutyFreeMiniGame,
        DutyFreePayCardMiniGameFivePlus,
        DutyFreePayCardMiniGameTwoPlus,
        DutyFreePayMoneyMiniGameFivePlus,
        DutyFreePayMoneyMiniGameTwoPlus,
        PassengerSeatingMiniGame,
        /// <summary>
        /// The belt and safety scenes take 27 to 30, ending with
        /// SecurityMeasuresFastenBeltsMiniGame, whose dialog cues are in SM_FB_DialogsEnum.
        /// </summary>
        SecurityBelts,
        SecurityMeasures,
        SecurityMeasuresTvClip,
        SecurityMeasuresFastenBeltsMiniGame,
        /// <summary>
        /// Preflight inspection takes three consecutive values, 31 to 33.
        /// </summary>
        PreflightInspection,
        PreflightInspectionPlaneGeneralView,
        PreflightInspectionPlaneTakeOff,
        FeedPassengers,
        HarmfulClient,
        MiniGameWithBags,
        /// <summary>
        /// Menu, at 37, is a separate member from MainMenu at 3 and MainScene at 41, so each has
        /// its own value.
        /// </summary>
        Menu,
        Game1Remade,
        /// <summary>
        /// XRay, at 39, shares its name with the XRay namespace that holds the X-ray mini-game
        /// interfaces.
        /// </summary>
        XRay,
        Map,
        MainScene,
        /// <summary>
        /// Value 42; new scenes appended after it leave all existing values unchanged.
        /// </summary>
        FlightControl,
        PassportControl,
        PointOfDestination,
        FlyAway,
        PlaneLanding,
        DestanationFlyMap
    }
}
