/*
 * Holds game-wide state as static fields that any scene can read or change: store product IDs,
 * pack sizes, round flags, counters and the current mode. It also has helpers that read and write
 * the ad-removal and unlock flags in PlayerPrefs.
 */
using UnityEngine;

public static class GameConstants
{

    public static int gunIndex;
    public static bool comeToStoreFromMainMenu = false;

    public static string remove_Ads_Preference_Tag = "showAds";
    public static string inAppStringForRemoveAds = "ccpce_remove_ads";

    public static string inAppStringForSmallPack = "bosr_small_pack";
    public static string inAppStringForMediumPack = "bosr_medium_pack";
    public static string inAppStringForLargePack = "bosr_large_pack";

    /// <summary>
    /// This method returns true if the `restore` button in the store is disabled.
    /// </summary>
	public static bool isRestoreButtonDisabled()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so this is false on a fresh install; it
        // is true only once both keys are stored as 1.
        return PlayerPrefs.GetInt("removeads") == 1 &&  PlayerPrefs.GetInt("unlocked") == 1;
    }

    public static bool isFirstRun = true;
    public static bool isAdsEnabled = true;

    public static void DisableAds()
    {
        PlayerPrefs.SetInt("removeads", 1);
        // Saving right away flushes the flag to disk, so the purchase holds even if the app is
        // killed before a normal save.
        PlayerPrefs.Save();
        isAdsEnabled = false;
    }

    public static int gamePlayCount = 1;

    public static bool isRestoreCalled = false;

    public static bool isGameOver = false;
    public static bool isGamePaused = false;
    public static bool isMissionFailed = false;
    public static bool isCrashed = false;
    public static bool isShowingObjective = false;

    public static int totalCoins = 0;
    public static int bulletShot = 0;
    public static int mm = 0;
    public static int totalCash = 0;
    public static bool purchasingWeapon = false;
    public static int bulletCountForLevel = 50;

    public static GameMode CurrentGameMode = GameMode.CareerMode;

    public static int smallPack = 3000;
    public static int mediumPack = 15000;
    public static int largePack = 75000;

    public static int ss = 20;

    public static int levelNo = 8;
    public static int totalLevels = 15;

    /// <summary>
    /// Clears only the per-round flags and the coin count; totalCash, bulletShot and the other
    /// counters keep their values.
    /// </summary>
    public static void Reset()
    {
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        totalCoins = 0;
    }
}
