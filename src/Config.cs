/// <summary>
/// Holds shared settings: scene build indexes, the player tag, store product identifiers, outside
/// links, ad network keys and scoring values. Everything is a compile-time constant except the
/// Points region, whose values are static fields that can be reassigned while the game runs, and
/// every reader then sees the new value.
/// </summary>
public class Config
{
    // Scene indexes
    public const int MenuLevelIndex = 1;
    /// <summary>
    /// GameRoot passes MenuLevelIndex to Application.LoadLevel, so these indexes have to match the
    /// scene order in the build settings.
    /// </summary>
    public const int GameLevelIndex = 2;

    // Tags
    public const string PlayerTag = "Player";

    // In-App products
    public const string IAP_Rocket = "com.renvoro.goat.commando.rocket";
    public const string IAP_Homing = "com.renvoro.goat.commando.homing";
    public const string IAP_Unlim = "com.renvoro.goat.commando.unlimited";
    public const string IAP_Map2 = "com.renvoro.goat.commando.map2";

    public const string ProVersionUrl = "https://play.google.com/store/apps/details?id=com.rescue.simulator.pro";
    public const float ProVersionTimer = 180f;

    public const string LeaderboardIOSID = "com.rescue.sim.top";

    public const int FreeMissionCount = 4;

    public const string FacebookPageUrl = "https://social.example/pages/truck-driver-game";

    #region Ads

    //Chartboost
    public const string CBAppID = "YOUR_CHARTBOOST_APP_ID";
    public const string CBAppSig = "YOUR_CHARTBOOST_APP_SIGNATURE";

    //revmob
    public const string RevAppID = "YOUR_REVMOB_APP_ID";

    //leadbolt
    public const string LeadBoltAlert = "YOUR_LEADBOLT_ALERT_ID";
    public const string LeadBoltWall = "YOUR_LEADBOLT_WALL_ID";

    #endregion

    #region Points

    public static int minPoints = 500;
    public static int maxPoints = 800;

    public static int lowPenalty = 20;
    public static int mediumPenalty = 50;
    public static int highPenalty = 100;

    public static int lowReward = 100;
    public static int normalReward = 300;
    public static int highReward = 400;

    #endregion

    #region Store products

    public const string IAP_UnlockAll = "com.renvoro.aircombat.unlockall";

    #endregion

}
