/*
 * Drives the menu scenes end to end through the Harness. Each test boots, issues the click, wait,
 * slide and send commands a player's input would cause, and then checks objects found by path,
 * widget values, PlayerPrefs and the captured console log. The tests cover loading and resetting
 * prefs, course buttons and their saved status, the showroom, and settings kept across a restart.
 * They also cover startup ads, the store, the debug HUD, the menu state, widget layout, and a
 * locked course.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boot and the menu, through the scenes and commands the player runs.</summary>
public class MenuTests : Harness
{
    /// <summary>
    /// Find gives null for a missing path, so calling Get on an absent object throws instead of
    /// failing an assertion.
    /// </summary>
    static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

    [Fact]
    public void BootLoadsPrefsAndTheMenuAndResetPrefsWipesThem()
    {
        // Written before Boot so that the boot has a saved score to read back through
        // PlayerPrefsExt.
        PlayerPrefs.SetInt(Prefs.TOTAL_SCORE, 700);
        Boot();
        Assert.Contains("GameRoot > awake", Log);
        Assert.Equal(700, PlayerPrefsExt.GetInt(PlayerPrefsExt.PrefKeys.TOTAL_SCORE, 0));
        // Boot loads index 0 and runs two frames, and by then the game has moved on to index 1 by
        // itself.
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("MainScreen"));

        Engine.Reset();
        Action boot = Engine.Scenes[0];
        // Scene 0's builder is wrapped so that, right after the original has built the scene,
        // GameRoot has resetPrefs set before Boot's frames run.
        Engine.Scenes[0] = () =>
        {
            boot();
            Engine.Objects.First(go => go.name == "GameRoot").GetComponent<GameRoot>().resetPrefs = true;
        };
        Boot();
        Assert.Contains("GameRoot > reseting prefs", Log);
        // With -1 as the fallback, a result of 0 cannot come from the fallback; the next line
        // checks that the key is also gone from the file on disk.
        Assert.Equal(0, PlayerPrefsExt.GetInt(PlayerPrefsExt.PrefKeys.TOTAL_SCORE, -1));
        Assert.DoesNotContain(Prefs.TOTAL_SCORE, File.ReadAllText(PrefsFile));
    }

    [Fact]
    public void CourseButtonsShowSavedProgressAndAnAvailableOneLoadsTheGame()
    {
        Boot();
        Run("click Courses");
        Assert.NotNull(Find("Course1/Available(Clone)"));
        Assert.NotNull(Find("Course11/Available(Clone)"));
        Assert.NotNull(Find("Course2/Locked(Clone)"));
        Assert.Equal(CourseStatus.available, SaveLoader.LoadCourseStatus(1));
        Assert.Equal(CourseStatus.available, SaveLoader.LoadCourseStatus(11));

        // Course 17 is button 15: its own course, not index + 1, reopens course 18.
        SaveLoader.SaveCourseStatus(1, CourseStatus.complete);
        SaveLoader.SaveCourseStatus(17, CourseStatus.complete);
        SaveLoader.SaveCourseStatus(18, CourseStatus.locked);
        // The menu is reloaded so that the course buttons are built again from the statuses saved
        // above.
        Engine.LoadLevel(Config.MenuLevelIndex);
        Run("wait 0.1", "click Courses");
        // Course 1 complete opens course 2, but course 3 stays locked because course 2 is not
        // complete.
        Assert.NotNull(Find("Course1/Complete(Clone)"));
        Assert.NotNull(Find("Course2/Available(Clone)"));
        Assert.NotNull(Find("Course18/Available(Clone)"));
        Assert.NotNull(Find("Course3/Locked(Clone)"));

        // Clicking the Unlock child of a locked button swaps that button for an available one in
        // place.
        Run("click Course3/Locked(Clone)/Unlock");
        Assert.NotNull(Find("Course3/Available(Clone)"));
        Assert.Null(Find("Course3/Locked(Clone)"));

        GameObject loading = Engine.Objects.First(go => go.name == "LoadingScreen");
        Run("click Course2/Available(Clone)");
        Assert.True(loading.activeSelf);
        Assert.Equal("Course_2", PlayerPrefs.GetString(Prefs.LEVEL));
        // Clicking an available course stores its name under the LEVEL pref, which the game scene
        // reads, and loads the game level.
        Assert.Equal(Config.GameLevelIndex, Application.loadedLevel);

        Engine.LoadLevel(Config.MenuLevelIndex);
        Run("wait 0.1", "click QuickPlay");
        // QuickPlay picks course 1 even though course 2 was the one started last.
        Assert.Equal("Course_1", PlayerPrefs.GetString(Prefs.LEVEL));
        Assert.Equal(Config.GameLevelIndex, Application.loadedLevel);
    }

    [Fact]
    public void ShowroomCyclesVehiclesAndAProOnlyOneDisablesPlay()
    {
        Boot();
        Run("click Garage", "click Next");
        // isVisible in this harness only asks whether Camera.main sees the mesh's position, so
        // these two checks follow the showroom moving the new vehicle into view over one second.
        Assert.False(Get<MeshRenderer>("Ambulance/Mesh").isVisible);
        Run("wait 1");
        Assert.True(Get<MeshRenderer>("Ambulance/Mesh").isVisible);
        Assert.Null(Find("Showroom/Police"));
        Assert.Equal("Ambulance", Get<UILabel>("Title/Name").text);
        Assert.Equal("140 km/h", Get<UILabel>("ShowroomScreen/Speed").text);
        Assert.Equal("30", Get<UILabel>("ShowroomScreen/Damage").text);
        Assert.Equal(0.7f, Get<UIProgressBar>("SpeedBar").value, 3);
        Assert.Equal(0.3f, Get<UIProgressBar>("DamageBar").value, 3);

        // Two Previous clicks from the ambulance reach a pro-only vehicle: its name label gives
        // way to the Pro title, and Play only logs that it is disabled.
        Run("click Previous", "click Previous", "click ShowroomScreen/Play");
        Assert.Null(Find("Title/Name"));
        Assert.Equal("Pro Version Only", Get<UILabel>("Title/Pro").text);
        Assert.NotNull(Find("ProButton"));
        Assert.Contains("> ShowroomScreen/Play is disabled", Log);

        Run("click Next", "click ShowroomScreen/Play", "wait 1");
        // The third argument is a tolerance, so the camera's yaw must be within one degree of 90
        // after the second.
        Assert.Equal(90f, Camera.main.transform.rotation.eulerAngles.y, 1);
        Assert.InRange(Find("Turntable").transform.rotation.eulerAngles.y, 10f, 90f);
        Assert.NotNull(Find("CoursesScreen"));
    }

    [Fact]
    public void SettingsAreExclusiveSavedAndRestoredOnTheNextRun()
    {
        Boot();
        // PlayerPrefs falls back to 0 for both calls, so these values show that boot has stored
        // its defaults.
        Assert.Equal(1, PlayerPrefs.GetInt(GameParameters.VIRTUALINPUT));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat(GameParameters.SENSIVITY));
        // Accelerometer and Buttons exclude each other: turning the accelerometer on leaves
        // Buttons untoggled, and turning Sound off sets AudioListener.pause.
        Run("click Settings", "click Accelerometer", "click Sound");
        Run("slide Sensitivity 0.8", "wait 0.1");
        Assert.False(Get<ToggleButton>("Buttons").toggled);
        Assert.True(AudioListener.pause);

        // Reset stands for quitting; setting FilePath again drops the cached values, so the next
        // boot rereads what this run saved.
        Engine.Reset();
        PlayerPrefs.FilePath = PrefsFile;
        Boot();
        Run("click Settings");
        Assert.True(AudioListener.pause);
        Assert.NotNull(Find("Accelerometer/On"));
        Assert.NotNull(Find("Buttons/Off"));
        Assert.NotNull(Find("Sound/Off"));
        Assert.Equal(0.8f, Get<UISlider>("Sensitivity").value, 3);
    }

    [Fact]
    public void StartupAdsWaitForTheirTimeoutAndTheMenuAsksForAnAd()
    {
        Boot();
        Assert.Contains("LeadBoltUnity.loadAd(LEADBOLT_SECTION_ID_2)", Log);
        Run("wait 2.5");
        // At 2.5 seconds the startup ads have not been shown yet; half a second later the menu has
        // requested the wall ad with Config's wall section id.
        Assert.DoesNotContain("ShowStartupAds", Log);
        Run("wait 0.5");
        Assert.Contains("AndroidJavaObject com.unity.wrapper.LeadBoltUnity.loadAd(" + Config.LeadBoltWall + ")", Log);
    }

    [Fact]
    public void StoreStaysUnpaidUntilAPurchaseArrivesAndPrefsUnlockAtTheirValue()
    {
        string rocket = StoreItem.Rocket.itemID;
        Boot();
        Run("send GameRoot LoadProductList", "click Garage", "click Store", "send GameRoot RestorePurchase");
        Assert.True(GameRoot.Store.productListReady);
        Assert.Contains("StoreKitBinding > product list: " + rocket, Log);
        Assert.Contains("purchase of " + rocket + " not completed: unpaid", Log);
        Assert.Contains("restore: nothing to restore", Log);
        // With no purchase event, buying logs unpaid and restore finds nothing, so the rocket item
        // stays locked and UnlockCar is absent.
        Assert.NotNull(Find("Store/Locked"));
        Assert.Null(Find("UnlockCar"));

        // Raising the purchase event by hand stands in for the store's callback: it unlocks the
        // item and stores 1 under StoreHelper_ plus the item id.
        StoreKitManager.purchaseSuccessfulEvent(rocket);
        Assert.Null(Find("Store/Locked"));
        Assert.Equal(1, PlayerPrefs.GetInt("StoreHelper_" + rocket));
        // UnlockCar, absent before the purchase, now exists, and clicking it lifts the bus's
        // pro-only flag and enables Play.
        Run("click Previous", "click UnlockCar");
        Assert.False(Get<CarStats>("Bus").proOnly);
        Assert.True(Get<UIImageButton>("ShowroomScreen/Play").isEnabled);

        // At the current score the Reward button is disabled; the lines below raise TOTAL_SCORE to
        // 1000, which is enough to enable it.
        Run("click Reward");
        Assert.Contains("> Reward is disabled", Log);
        // A change made while the showroom is closed shows when it opens again.
        Run("click ShowroomScreen/Back");
        PlayerPrefs.SetInt(Prefs.TOTAL_SCORE, 1000);
        // LoadPrefs is called so PlayerPrefsExt reads the score that was just written straight
        // into PlayerPrefs.
        PlayerPrefsExt.LoadPrefs();
        Run("click Garage");
        Assert.True(Get<UIButton>("Reward").isEnabled);
        Assert.NotNull(Find("Reward/Unlocked"));
    }

    [Fact]
    public void DebugHudKeepsOneLinePerCategoryAndTheFps()
    {
        Boot();
        Assert.Contains("Leadbolt initialized", Get<UILabel>("DebugHUD/Output").text);
        Run("wait 4");
        // With one line per category and one for the frame rate, the output splits into exactly
        // three lines after four seconds.
        string[] lines = Get<UILabel>("DebugHUD/Output").text.Split('\n');
        Assert.Contains("Leadbolt show startup ads", lines);
        Assert.Contains("50.00 FPS", lines);
        Assert.Equal(3, lines.Length);
    }

    [Fact]
    public void MenuStatePlaysGoesProAndWarnsForHighscores()
    {
        Boot();
        Assert.Contains("GameRoot > set new state: MenuState", Log);
        // Play swaps the state's button for its loading label; the game level loads only once
        // OnLoadingLabelShown is sent, here by hand.
        Run("click MenuState/Play");
        Assert.NotNull(Find("MenuState/LoadingLabel"));
        Assert.Null(Find("MenuState/Play"));
        // GoPro opens Config.ProVersionUrl, and the highscore handler only logs a not-implemented
        // warning.
        Run("click MainScreen/GoPro", "send MenuState OnHighscorePressed");
        Assert.Contains("Application.OpenURL " + Config.ProVersionUrl, Log);
        Assert.Contains("Warning: Leaderboard > show leaderboard not implemented", Log);
        Run("send MenuState OnLoadingLabelShown");
        Assert.Equal(Config.GameLevelIndex, Application.loadedLevel);
    }

    [Fact]
    public void MenuWidgetsLayOutTickerAndFollowProPlatformAndShareState()
    {
        Boot();
        Assert.Null(Find("Leaderboard"));
        Assert.Null(Find("Restore"));
        Assert.Null(Find("FreeBadge"));
        Assert.NotNull(Find("ProBadge"));
        UIAnchor news = Get<UIAnchor>("News");
        Run("wait 1");
        // The news ticker moves through its anchor's relative x offset, which is checked in loose
        // ranges at one second and at five.
        Assert.InRange(news.relativeOffset.x, 0.4f, 0.6f);
        Run("wait 4");
        Assert.InRange(news.relativeOffset.x, 0.5f, 1f);

        Run("click Courses");
        // Course2 at x 150 and Course5 back at x 0 one row down at y -100 fit rows of four buttons
        // spaced 150 apart, with rows 100 apart.
        Assert.Equal(new Vector3(150f, 0f, 0f), Find("Course2").transform.localPosition);
        Assert.Equal(new Vector3(0f, -100f, 0f), Find("Course5").transform.localPosition);
        Assert.Equal(-0.5f, Get<UIAnchor>("ProMonitor").relativeOffset.x);
        Assert.NotNull(Find("Bonus/Locked"));
        Assert.Null(Find("Bonus/Unlocked"));
        // Bonus is still locked, and Facebook opens the page through Application.OpenURL, which
        // the stub only prints.
        Run("click Bonus", "click Facebook");
        Assert.Contains("Application.OpenURL https://www.facebook.com/", Log);
    }

    [Fact]
    public void ALockedCourseLoadsNothing()
    {
        Boot();
        // Clicking the locked button itself neither unlocks it nor loads anything; unlocking takes
        // its Unlock child.
        Run("click Courses", "click Course2/Locked(Clone)");
        Assert.Null(Find("Course2/Available(Clone)"));
        Assert.Equal(Config.MenuLevelIndex, Application.loadedLevel);
        Assert.Equal("", PlayerPrefs.GetString(Prefs.LEVEL));
    }
}
