/*
 * Builds the menu scene: a world camera, an orthographic UI camera, a MenuState that holds the
 * play button and loading label, and five screen objects, of which only the main screen starts
 * active. Each Build helper fills one screen and links its buttons to the others. ScreenSwitcher
 * objects list the screens they move between, SelectLevel and CourseSelector lead to course
 * selection or the game level, and the course grid shares one set of state prefabs among all its
 * buttons. The showroom's vehicles and turntable sit in the world, not under any screen.
 */
using System;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    /// <summary>
    /// Build index 1: the menu. The main screen is open; course selection, the showroom and
    /// settings are screens it opens. Needs GameRoot (boot) for the store.
    /// </summary>
    public static class MenuScene
    {
        public static void Build()
        {
            Transform prefabs = Prefabs();
            // The showroom sits at the origin: seen from here, 7.7 units either side are in view.
            Make("MainCamera", null, new Vector3(0f, 1.5f, -8f), typeof(Camera)).tag = "MainCamera";
            // NGUI's camera: orthographic, one unit a pixel, so its screen points and the anchors'
            // pixel offsets agree.
            Camera uiCamera = Make("UICamera", null, new Vector3(0f, 0f, -100f), typeof(Camera)).GetComponent<Camera>();
            uiCamera.orthographic = true;
            // For example, a screen height of 640 gives an orthographic size of 320, so the view
            // spans 640 units top to bottom.
            uiCamera.orthographicSize = Engine.ScreenHeight / 2f;

            MenuState state = Add<MenuState>("MenuState", null);
            // The loading label starts inactive under MenuState, and the Play button is linked to
            // MenuState's OnPlayPressed.
            state.loadingLabel = Inactive(Label("LoadingLabel", state.transform, "Loading...").gameObject);
            state.playButton = Make("Play", state.transform);
            Message(state.playButton, state.gameObject, "OnPlayPressed");

            // These screens have no parent; all five exist before any helper runs, since each
            // helper links to screens that others fill.
            GameObject main = Make("MainScreen");
            GameObject courses = Inactive(Make("CoursesScreen"));
            GameObject showroom = Inactive(Make("ShowroomScreen"));
            GameObject settings = Inactive(Make("SettingsScreen"));
            GameObject loading = Inactive(Make("LoadingScreen"));
            Label("Label", loading.transform, "Loading...");

            BuildMain(main, courses, showroom, settings, uiCamera, state.gameObject);
            BuildCourses(courses, loading, prefabs);
            BuildShowroom(showroom, main, courses);
            BuildSettings(settings, main);
        }

        static void BuildMain(GameObject main, GameObject courses, GameObject showroom, GameObject settings, Camera uiCamera, GameObject state)
        {
            // Each ScreenSwitcher lists the main screen together with the screen it opens, here
            // the showroom.
            Switcher("Garage", main.transform, main, showroom);
            Add<SelectLevel>("Courses", main.transform).levelSelectionScreen = courses;
            Switcher("Settings", main.transform, main, settings);
            CourseSelector quickPlay = Add<CourseSelector>("QuickPlay", main.transform);
            quickPlay.selectorScreen = main;
            // Quick play reads course 1's task text from Resources and targets
            // Config.GameLevelIndex, the same level the course buttons use.
            quickPlay.course = Resources.Load<TextAsset>("Tasks/Course_1");
            quickPlay.level = Config.GameLevelIndex;

            // GoPro carries HideInPro and Leaderboard carries HideInFree, and each is linked to
            // its own MenuState message.
            Message(Make("GoPro", main.transform, typeof(HideInPro)), state, "OnGoProPressed");
            Message(Make("Leaderboard", main.transform, typeof(HideInFree)), state, "OnHighscorePressed");
            Add<PlatformSpecific>("Restore", main.transform).platform = RuntimePlatform.IPhonePlayer;
            // The monitor gets two badges in this order: the free badge, left active, and the pro
            // badge, made inactive.
            main.AddComponent<ProStateMonitor>().screens = new[]
            {
                Label("FreeBadge", main.transform, "free").gameObject,
                Inactive(Label("ProBadge", main.transform, "pro").gameObject)
            };

            UILabel news = Label("News", main.transform, "Drive safe, help fast");
            // The news line is anchored at relative offset (1, -0.45) and given a 1000 by 30 box;
            // the Runline gets start offset 1, speed 0.5 and the UI camera.
            news.gameObject.AddComponent<UIAnchor>().relativeOffset = new Vector2(1f, -0.45f);
            Box(news.gameObject, new Vector3(1000f, 30f, 1f));
            Runline runline = news.gameObject.AddComponent<Runline>();
            runline.startOffset = 1f;
            runline.speed = 0.5f;
            runline.thisCamera = uiCamera;
        }

        static void BuildCourses(GameObject screen, GameObject loading, Transform prefabs)
        {
            // Available and Complete carry a LevelLoader and Locked does not. Locked instead gets
            // an Unlock child whose offspring is the available state.
            GameObject available = State("Available", prefabs, typeof(LevelLoader));
            GameObject complete = State("Complete", prefabs, typeof(LevelLoader));
            GameObject locked = State("Locked", prefabs);
            Add<Unlocker>("Unlock", locked.transform).offspring = available;

            CourseStateController controller = Add<CourseStateController>("CourseStateController", null);
            // The array is sized from GameScene.Courses, so courseButtons[i] always belongs to
            // Courses[i].
            controller.courseButtons = new CourseStatusButton[GameScene.Courses.Length];
            UIGrid grid = Add<UIGrid>("Grid", screen.transform);
            grid.gameObject.AddComponent<GridRepositioner>();
            grid.maxPerLine = 4;
            grid.cellWidth = 150f;
            // At 4 per line, the 16 courses fill 4 rows. With 150 by 100 cells, that makes a
            // 600-wide, 400-tall grid.
            grid.cellHeight = 100f;
            for (int i = 0; i < GameScene.Courses.Length; i++)
            {
                CourseStatusButton button = Add<CourseStatusButton>("Course" + GameScene.Courses[i], grid.transform);
                button.course = GameScene.Courses[i];
                button.level = Config.GameLevelIndex;
                // The path is "Tasks/Course_" plus the id, such as Tasks/Course_11. Resources.Load
                // returns null when no asset sits at that path.
                button.courseDocument = Resources.Load<TextAsset>("Tasks/Course_" + GameScene.Courses[i]);
                button.availableState = available;
                button.completeState = complete;
                button.lockedState = locked;
                button.loadingScreen = loading;
                controller.courseButtons[i] = button;
            }
            // Back is a SelectLevel whose screen is the course list itself.
            Add<SelectLevel>("Back", screen.transform).levelSelectionScreen = screen;
            Make("ProMonitor", screen.transform, typeof(UIAnchor), typeof(ProMonitorPosition))
                .GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.8f, 0.4f);

            // Bonus courses open once the game was shared (GameParameters.SHARE).
            GameObject bonus = Make("Bonus", screen.transform, typeof(LockedCourseSwitcher), typeof(ConditionLayerSwitcher));
            LockedCourseSwitcher lockedSwitcher = bonus.GetComponent<LockedCourseSwitcher>();
            lockedSwitcher.locked = Label("Locked", bonus.transform, "share to unlock").gameObject;
            lockedSwitcher.unlocked = Inactive(Label("Unlocked", bonus.transform, "bonus courses").gameObject);
            // The share screen has no parent and starts inactive; its only child carries
            // OpenFacebook.
            GameObject share = Inactive(Make("ShareScreen"));
            Add<OpenFacebook>("Facebook", share.transform);
            ConditionLayerSwitcher condition = bonus.GetComponent<ConditionLayerSwitcher>();
            // The inactive BonusScreen is the condition's main screen, and the share screen its
            // alternative.
            condition.mainScreens = new[] { Inactive(Make("BonusScreen")) };
            condition.elseScreens = new[] { share };
        }

        static void BuildShowroom(GameObject screen, GameObject main, GameObject courses)
        {
            ShowroomSelector selector = Add<ShowroomSelector>("Showroom", null);
            // The selector is built with changing speed 5 and offset 12; each vehicle below
            // becomes a child of it.
            selector.changingSpeed = 5f;
            selector.offset = 12f;
            // Speed and damage: Police 160/40, Ambulance 140/30, Firetruck 110/70, Bus 100/60. All
            // lie within the bar maxima of 200 and 100 set below, and only Bus is pro-only.
            Vehicle(selector, "Police", 160f, 40f, false);
            Vehicle(selector, "Ambulance", 140f, 30f, false);
            Vehicle(selector, "Firetruck", 110f, 70f, false);
            Vehicle(selector, "Bus", 100f, 60f, true);
            GameObjectRotator turntable = Make("Turntable", null, typeof(MeshRenderer), typeof(GameObjectRotator)).GetComponent<GameObjectRotator>();
            // The turntable spins about the up axis at speed 10.
            turntable.axis = Vector3.up;
            turntable.speed = 10f;

            Add<SelectShowObject>("Next", screen.transform).collection = selector;
            SelectShowObject previous = Add<SelectShowObject>("Previous", screen.transform);
            previous.collection = selector;
            // Next and Previous share the selector, and only the previous flag tells them apart.
            previous.previous = true;
            CarTitleBehavior title = Add<CarTitleBehavior>("Title", screen.transform);
            title.nameTitle = Label("Name", title.transform).gameObject;
            // The pro title starts inactive, while the name title is left active.
            title.proTitle = Inactive(Label("Pro", title.transform, "Pro Version Only").gameObject);
            Label("Speed", screen.transform).gameObject.AddComponent<CarSpeedLabelBehavior>();
            Label("Damage", screen.transform).gameObject.AddComponent<CarDamageLabelBehavior>();
            Make("SpeedBar", screen.transform, typeof(UIProgressBar), typeof(ProgressBarBehavior))
                .GetComponent<ProgressBarBehavior>().maxSpeedValue = 200f;
            Make("DamageBar", screen.transform, typeof(UIProgressBar), typeof(DamageProgressBarBehavior))
                .GetComponent<DamageProgressBarBehavior>().maxDamageValue = 100f;

            // Play turns the camera away from the showroom and opens the course list over it.
            GameObject play = Make("Play", screen.transform, typeof(UIImageButton), typeof(PlayButtonBehavior), typeof(SelectLevel));
            Make("Sprite", play.transform, typeof(UISprite));
            PlayButtonBehavior playBehavior = play.GetComponent<PlayButtonBehavior>();
            playBehavior.rotation = 90f;
            // ProButton sits beside Play on the showroom screen and starts inactive.
            playBehavior.proButton = Inactive(Make("ProButton", screen.transform));
            play.GetComponent<SelectLevel>().levelSelectionScreen = courses;
            // The selector and the screen refer to the same Play object.
            selector.playButton = play;

            // Buying the store item shows the button that unlocks a pro-only vehicle.
            UnlockByStore store = Add<UnlockByStore>("Store", screen.transform);
            store.unlockingStoreItem = StoreItemType.Rocket;
            store.showWhenLocked = new[] { Label("Locked", store.transform, "locked").gameObject };
            store.showWhenUnlocked = new[] { Inactive(Make("UnlockCar", screen.transform, typeof(CarUnlocker))) };
            // The empty fade list leaves no widgets to fade while the store item is locked.
            store.fadeOutWhenLocked = new UIWidget[0];
            UnlockByPref reward = Make("Reward", screen.transform, typeof(UIButton), typeof(UnlockByPref)).GetComponent<UnlockByPref>();
            // The reward unlocks from the TOTAL_SCORE preference at a minimum of 1000.
            reward.prefKey = PlayerPrefsExt.PrefKeys.TOTAL_SCORE;
            reward.minUnlockValue = 1000;
            reward.showWhenLocked = new[] { Label("Locked", reward.transform, "locked").gameObject };
            reward.showWhenUnlocked = new[] { Inactive(Label("Unlocked", reward.transform, "unlocked").gameObject) };
            Switcher("Back", screen.transform, screen, main);
        }

        static void BuildSettings(GameObject screen, GameObject main)
        {
            SettingsController settings = Settings(screen.transform);
            // Only the menu's copy of the settings gets a SensorListener on its sensitivity
            // slider; the pause-screen copy built by the game scene does not.
            settings.sensivitySlider.gameObject.AddComponent<SensorListener>();
            Switcher("Back", screen.transform, screen, main);
        }

        static void Switcher(string name, Transform parent, params GameObject[] screens)
        {
            // The params array is stored as passed, so the caller's screen order is the order the
            // switcher holds.
            Add<ScreenSwitcher>(name, parent).screens = screens;
        }

        /// <summary>A course state prefab: anchored to its button, its label names the state.</summary>
        static GameObject State(string name, Transform prefabs, params Type[] components)
        {
            GameObject state = Make(name, prefabs, components);
            state.AddComponent<UIAnchor>();
            // The label text is the lower-cased state name, so Available shows "available".
            state.AddComponent<UILabel>().text = name.ToLower();
            return state;
        }

        static void Vehicle(ShowroomSelector selector, string name, float speed, float damage, bool proOnly)
        {
            CarStats stats = Add<CarStats>(name, selector.transform);
            // In Unity, setting name on a component renames its GameObject.
            stats.name = name;
            stats.speed = speed;
            stats.damage = damage;
            stats.proOnly = proOnly;
            Make("Mesh", stats.transform, typeof(MeshRenderer));
        }
    }
}
