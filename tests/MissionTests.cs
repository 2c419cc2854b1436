/*
 * Drives the game scene through scripted input commands and checks the screens, the log and the
 * saved preferences. Each test starts a course with Load, which leaves the briefing open, or with
 * Play, and then advances with Run commands in simulated seconds. A mission runs in a fixed order:
 * arrive at the site, pick a helper on the choose screen, arrive again unless the choice was Self,
 * then wait for the results screen. Engine state carries over within a test, so a test that plays
 * a second course calls Engine.Reset first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene: a mission from briefing to results, each way to fail, driving and scoring.</summary>
public class MissionTests : Harness
{
    /// <summary>
    /// The tests call this wherever the vehicle must reach its current target; the short wait gives
    /// the scene time to react before the next assertion.
    /// </summary>
    void Arrive() { Run("key Backspace", "wait 0.2"); }

    /// <summary>
    /// A missing object or a missing UILabel throws here, so a screen that never appeared fails the
    /// test at this call rather than inside an assertion.
    /// </summary>
    string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

    [Fact]
    public void RightVehicleCompletesTheMissionAndOpensTheNextCourse()
    {
        // Load leaves the briefing screen open, so the briefing text can be read and Start clicked
        // by hand.
        Load(1);
        Assert.Equal("Drive to the accident site.", Text("BriefingScreen/Briefing"));
        Run("click BriefingScreen/Start", "wait 3.5");
        Assert.Null(Find("BriefingScreen"));
        Assert.Contains("loadAd(LEADBOLT_SECTION_ID_1)", Log);
        Assert.Equal("Drive to the accident site.", Text("GameScreen/Task"));
        // The clock shows four minutes and some seconds, and the label's first word is the
        // distance, which must lie between 470 and 500.
        Assert.StartsWith("04:", Text("GameScreen/Time"));
        Assert.InRange(int.Parse(Text("GameScreen/Distance").Split(' ')[0]), 470, 500);

        Arrive();
        Assert.NotNull(Find("ChooseScreen"));
        Assert.Equal("Who should help?", Text("GameScreen/Task"));
        Run("click ChooseScreen/Ambulance", "wait 3.5");
        Assert.Equal("Ambulance(Clone)", Truck.instance.name);
        // The later ad check searches only the log written after this point, so it cannot match
        // the request logged when the mission started.
        int before = Log.Length;
        Arrive();
        Run("wait 0.5");

        Assert.NotNull(Find("MissionCompleteScreen/PassSign"));
        // The time bonus and the second-ride points make up 400 of the 800 total; the rest of the
        // total is not broken down here.
        Assert.Equal("800 $", Text("MissionCompleteScreen/Total"));
        Assert.Equal("100 $", Text("MissionCompleteScreen/TimeBonusPoints"));
        Assert.Equal("300 $", Text("MissionCompleteScreen/SecondRidePoints"));
        Assert.Contains("loadAd(LEADBOLT_SECTION_ID_2)", Log.Substring(before));
        // Completing course 1 marks it complete, unlocks course 2 and stores 800 points under the
        // key Prefs.COURSE plus "_1_points".
        Assert.Equal(CourseStatus.complete, SaveLoader.LoadCourseStatus(1));
        Assert.Equal(CourseStatus.available, SaveLoader.LoadCourseStatus(2));
        Assert.Equal(800, PlayerPrefs.GetInt(Prefs.COURSE + "_1_points"));
        Assert.NotNull(Find("Reward75/Filled"));
    }

    /// <summary>
    /// A null failLinesOf means the choice must succeed: Self fails on course 1 but completes
    /// course 5, and Police fails on course 1.
    /// </summary>
    [Theory]
    [InlineData(1, "Police", "Police")]
    [InlineData(1, "Self", "Self")]
    [InlineData(5, "Self", null)]
    public void ChoiceDecidesTheSecondArrival(int course, string choice, string failLinesOf)
    {
        Play(course);
        Arrive();
        Run("click ChooseScreen/" + choice, "wait 3.5");
        // With Self there is no second drive, so the test only waits; every other helper must
        // reach the site again.
        if (choice != "Self") Arrive();
        Run("wait 0.5");

        if (failLinesOf == null)
        {
            Assert.NotNull(Find("MissionCompleteScreen"));
            Assert.Equal(CourseStatus.complete, SaveLoader.LoadCourseStatus(course));
            return;
        }
        Assert.NotNull(Find("MissionFailedScreen"));
        // Reflection reads the two static Prefs fields named from the choice, e.g. "Police" gives
        // Police_FAIL_1 and Police_FAIL_2, and the shown message must equal one of them.
        string[] lines = { (string)typeof(Prefs).GetField(failLinesOf + "_FAIL_1").GetValue(null), (string)typeof(Prefs).GetField(failLinesOf + "_FAIL_2").GetValue(null) };
        Assert.Contains(Text("MissionFailedScreen/Message"), lines);
        // Any status other than complete passes, since a failed mission must not mark the course
        // done.
        Assert.NotEqual(CourseStatus.complete, SaveLoader.LoadCourseStatus(course));
    }

    [Fact]
    public void ASecondMissionInTheSameSceneAsksForItsOwnChoiceAndWeather()
    {
        Play(3);
        Arrive();
        Run("click ChooseScreen/Ambulance", "wait 3.5");
        Arrive();
        // The results froze the game three seconds after the end; a new mission runs it again.
        Run("wait 3.5");
        Time.timeScale = 1f;
        // InitLevel is sent directly, so the scene is not reloaded; the choice screen must come
        // back, and WeatherManager must still hold a single child rather than one per mission.
        Run("send GameController InitLevel", "click BriefingScreen/Start", "wait 3.5");
        Arrive();
        Assert.NotNull(Find("ChooseScreen"));
        Assert.Equal(1, Find("WeatherManager").transform.childCount);
    }

    [Fact]
    public void ObjectsAreFoundUnderInactiveParentsAndALastTaskNeedsNoMarker()
    {
        Play(1);
        // Environment lies under the CourseController's transform, so a search that starts there
        // must pass through the inactive parent and activate both objects on its way.
        GameObject parent = new GameObject("Parent"), child = new GameObject("Child");
        parent.transform.parent = Find("Environment").transform;
        child.transform.parent = parent.transform;
        parent.SetActive(false);
        child.SetActive(false);
        Assert.Equal(child.transform, CourseController.instance.FindRecurcievelyAndActivate("Child", CourseController.instance.transform));
        Assert.True(parent.activeSelf && child.activeSelf);

        // Renaming the GoTo marker leaves the last task without one; CatchCargo must still finish
        // the mission.
        GameObject marker = Find("Course_1/GoTo");
        Arrive();
        marker.name = "Site";
        Run("click ChooseScreen/Ambulance", "wait 3.5");
        Truck.instance.CatchCargo();
        Run("wait 0.2");
        Assert.NotNull(Find("MissionCompleteScreen/PassSign"));
    }

    [Fact]
    public void RunningOutOfTimeOrWreckingFails()
    {
        Play(1);
        // 260 seconds is well past the four minutes on the clock, which must stop at 00:00 rather
        // than run negative.
        Run("wait 260");
        Assert.Equal("You had not time to help - Please try again", Text("MissionFailedScreen/Message"));
        Assert.Equal("00:00", Text("GameScreen/Time"));

        Engine.Reset();
        Play(2);
        // With one hit point left, the steered run at speed is enough to wreck the truck.
        Truck.instance.hitPoints = 1f;
        Run("press Gas", "wait 2", "axis Horizontal -1", "wait 1");
        Assert.True(Truck.instance.Wrecked);
        Run("wait 0.2");
        Assert.Equal("You took too much damage! - Please try again", Text("MissionFailedScreen/Message"));
    }

    [Fact]
    public void ButtonsAxesAndTiltDriveTheVehicle()
    {
        Play(1);
        Vector3 start = Truck.instance.transform.position;
        Run("press Gas", "wait 2", "release Gas");
        // Two seconds of gas must move the truck more than 10 units along z and show a speed of 30
        // to 50.
        Assert.True(Truck.instance.transform.position.z > start.z + 10f);
        Assert.InRange(int.Parse(Text("GameScreen/Speed")), 30, 50);

        Run("press Brake", "wait 1", "release Brake");
        Assert.InRange(int.Parse(Text("GameScreen/Speed")), 0, 5);

        // Letting go of one button keeps the others held.
        Run("press Gas", "press Arrows/Left", "wait 1", "release Arrows/Left", "wait 0.5", "release Gas");
        // A left turn from a heading of 0 wraps the yaw below 360, e.g. to 350, so any value from
        // 180 to 359 counts as a left turn.
        float heading = Truck.instance.transform.rotation.eulerAngles.y;
        Assert.InRange(heading, 180f, 359f);
        Assert.InRange(int.Parse(Text("GameScreen/Speed")), 25, 50);

        // Choosing the accelerometer turns virtualInput off; tilt 1 then steers right, raising the
        // yaw by more than 5 degrees while the throttle axis keeps the truck moving.
        Run("axis Throttle 1", "click Pause", "click PauseScreen/Settings/Accelerometer", "click PauseScreen/Resume", "tilt 1", "wait 1");
        Assert.False(SettingsController.instance.virtualInput);
        Assert.True(Truck.instance.transform.rotation.eulerAngles.y > heading + 5f);
    }

    [Fact]
    public void HitsCostHitPointsAndPenaltiesWithinTheHitWindow()
    {
        Play(1);
        Truck truck = Truck.instance;
        // This spot puts the truck beside the left border at z 90, so holding gas drives it into
        // the border.
        truck.transform.position = new Vector3(-2f, 1.5f, 90f);
        Run("press Gas", "wait 2");
        Assert.True(truck.HitPoints < 100f);
        Assert.Equal(Mathf.RoundToInt(truck.HitPoints).ToString(), Text("GameScreen/Health"));
        // The damage slider holds hit points over 100, e.g. 87 hit points give 0.87, compared to
        // three decimals.
        Assert.Equal(truck.HitPoints / 100f, Find("GameScreen/Damage").GetComponent<UISlider>().value, 3);
        Assert.NotNull(Find("Popups/LowPenalty(Clone)"));

        // Within two seconds of a counted hit the border scores nothing; after the window it does.
        int popups = Engine.Objects.Count(o => o.name == "LowPenalty(Clone)");
        truck.transform.position = new Vector3(-4.5f, 1.5f, 150f);
        Run("wait 0.1");
        Assert.Equal(popups, Engine.Objects.Count(o => o.name == "LowPenalty(Clone)"));
        // Braking for three seconds lets the two-second window run out, so the next contact with
        // the border counts again.
        Run("release Gas", "press Brake", "wait 3", "release Brake");
        // Leaving the border and coming back makes a new contact; touching it once more without
        // leaving would not add a popup.
        truck.transform.position = new Vector3(0f, 1.5f, 150f);
        Run("wait 0.1");
        truck.transform.position = new Vector3(-4.5f, 1.5f, 150f);
        Run("wait 0.1");
        Assert.Equal(popups + 1, Engine.Objects.Count(o => o.name == "LowPenalty(Clone)"));

        // Full steer at speed rolls the truck onto its side; after 7 s it is set upright.
        Run("press Gas", "wait 4", "press Arrows/Left", "wait 0.1", "release Arrows/Left", "release Gas");
        // The z angle is compared to one decimal: 90 means on its side, 0 means upright again.
        Assert.Equal(90f, truck.transform.rotation.eulerAngles.z, 1);
        Run("wait 7.5");
        Assert.Equal(0f, truck.transform.rotation.eulerAngles.z, 1);
        Assert.NotNull(Find("Popups/HighPenalty(Clone)"));

        // At 20 hit points the Smoke object must appear within a tenth of a second.
        truck.hitPoints = 20f;
        Run("wait 0.1");
        Assert.NotNull(Find("Smoke"));
    }

    [Fact]
    public void PauseStopsTimeAndRestartReloadsTheCourse()
    {
        Play(11);
        Run("click Pause");
        Assert.Equal(0f, Time.timeScale);
        string time = Text("GameScreen/Time");
        Run("wait 2");
        Assert.Equal(time, Text("GameScreen/Time"));
        Run("click PauseScreen/Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseScreen"));
        Run("wait 0.5");
        Assert.DoesNotContain("NaN", Text("DebugHUD/Output"));

        Run("click Pause", "click PauseScreen/Restart", "wait 0.1");
        // Unity's == treats a destroyed object as null, which Assert.Null would not, so the
        // destroyed truck is checked with == here.
        Assert.True(Truck.instance == null);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Course_11", PlayerPrefs.GetString(Prefs.LEVEL));
        Assert.NotNull(Find("Course_11/Decor"));
    }

    /// <summary>
    /// Course 11 leads to Course_12 in scene 2; course 18, the last, returns to scene 1 while the
    /// saved level stays Course_18.
    /// </summary>
    [Theory]
    [InlineData(11, "Police", "Course_12", 2)]
    [InlineData(18, "Firetruck", "Course_18", 1)]
    public void NextLoadsTheNextCourseAndTheLastGoesBackToTheStart(int course, string helper, string level, int scene)
    {
        Play(course);
        Arrive();
        Run("click ChooseScreen/" + helper, "wait 3.5");
        Arrive();
        Run("wait 0.5", "click MissionCompleteScreen/Next", "wait 0.2");
        Assert.Equal(level, PlayerPrefs.GetString(Prefs.LEVEL));
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void CameraShowsTheSiteThenTheDriverThenTheVehicle()
    {
        Load(1);
        CarCameras cameras = Camera.main.GetComponent<CarCameras>();
        Assert.Equal("Decor", cameras.target.name);
        Assert.Equal(CarCameras.Cameras.TopView, cameras.mode);
        Assert.True(Camera.main.transform.position.y > 30f);

        // One second after Start the camera follows the driver; by 3.5 seconds it has moved to the
        // vehicle and closed to within 15 units.
        Run("click BriefingScreen/Start", "wait 1");
        Assert.Equal("Female(Clone)", cameras.target.name);
        Run("wait 2.5");
        Assert.Equal(Truck.instance.transform, cameras.target);
        Assert.Equal(Truck.instance.transform, cameras.mtarget);
        Assert.Equal(CarCameras.Cameras.SmoothLookAt, cameras.mode);
        Assert.True(Vector3.Distance(Camera.main.transform.position, Truck.instance.transform.position) < 15f);
    }

    [Fact]
    public void HornTogglesTheSirenAndTheFlashingLight()
    {
        Play(1);
        // The look command writes the scene to the log, which must list the flashing light under
        // the police car and a playing Siren source.
        Run("send CourseController HornClick", "look");
        Assert.Contains("> Police(Clone)/FlashingLight: position", Log);
        Assert.Contains(", playing Siren", Log);
        Run("send CourseController HornClick");
        Assert.Null(Find("Police(Clone)/FlashingLight"));
        Assert.False(Truck.instance.GetComponentInChildren<AudioSource>().isPlaying);
    }
}
