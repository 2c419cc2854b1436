/*
 * Assembles the game scene in code: a prefab holder, a UI root, the course environment with its
 * surrounding world, a spawner of vehicle and pedestrian prefabs, and a game controller wired to
 * its course controller, HUD, results screen, sound and weather. Build's order carries references
 * between its steps. Environment creates the ROAD object and the Course_8 object, and World then
 * looks both up by name to hang the highway and the trailer under them. Hud gets the course and
 * game controllers so its buttons can point at them. Results' screen becomes both the course
 * controller's score UI and the HUD's mission-complete screen.
 */
using System;
using System.Linq;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    /// <summary>
    /// Build index 2: the game scene. A straight road runs north from z = 0 to z = 500; every
    /// course starts near its south end and has its accident site at the north end.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Course ids jump from 8 to 11. The same list, in this order, drives the per-course
        /// objects here and the menu's course buttons, which are indexed by position in it.
        /// </summary>
        public static readonly int[] Courses = { 1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 14, 15, 16, 17, 18 };
        /// <summary>
        /// The road's edge points, its collider and both borders are all sized from this length.
        /// </summary>
        public const float RoadLength = 500f;

        public static void Build()
        {
            Transform prefabs = Prefabs();
            Transform ui = Make("UI Root", null, typeof(UIRoot)).transform;

            CourseController course = Add<CourseController>("CourseController", null);
            // World returns the test car, which the speedometer below is pointed at.
            GameObject testCar = World(Environment(course.transform), prefabs);

            Spawner spawner = Add<Spawner>("Spawner", null);
            // The first four entries are vehicles, and only Police is given a siren; the last two
            // are plain pedestrian meshes.
            spawner.spawnable = new[]
            {
                Vehicle("Police", prefabs, true), Vehicle("Ambulance", prefabs, false), Vehicle("Firetruck", prefabs, false),
                Vehicle("Bus", prefabs, false), Make("Female", prefabs, typeof(MeshRenderer)), Make("Male", prefabs, typeof(MeshRenderer))
            };
            course.spawner = spawner;

            GameController game = Add<GameController>("GameController", null);
            game.developMode = false;
            game.courseController = course;
            game.uiController = Hud(ui, course, game);
            course.scoreUIController = Results(ui);
            // The results screen doubles as the HUD's mission-complete screen, so both controllers
            // refer to one object.
            game.uiController.missionCompleteScreen = course.scoreUIController.gameObject;
            game.soundManager = Make("SoundManager", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
            game.soundManager.startGameClips = new[] { new AudioClip("Lets go") };
            game.soundManager.duringGameClips = new[] { new AudioClip("Hurry up"), new AudioClip("Drive carefully") };
            game.weatherManager = Add<WeatherManager>("WeatherManager", null);
            // Both weathers are children of the prefab holder, not of the weather manager.
            Weather average = Add<Weather>("Average", prefabs);
            average.visualEffects = new VisualEffect[0];
            average.soundEffects = new SoundEffect[0];
            Weather rain = Add<Weather>("Rain", prefabs);
            rain.type = WeatherType.Rain;
            rain.visualEffects = new[] { new VisualEffect { effect = Make("Rain drops", prefabs, typeof(ParticleSystem), typeof(PrecipitationBehavior)) } };
            rain.soundEffects = new[] { new SoundEffect { effect = new AudioClip("Rain"), volume = 1f } };
            // Average carries no effects, while Rain has one particle effect and one sound at full
            // volume.
            game.weatherManager.weathers = new[] { average, rain };

            GameObject speedometer = Make("Speedometer", ui, typeof(GUIText), typeof(SpeedometerText));
            speedometer.GetComponent<SpeedometerText>().target = testCar;

            // The camera starts 40 up and 10 south of the origin. The MainCamera tag set next is
            // what Unity's Camera.main looks for.
            GameObject camera = Make("Main Camera", null, new Vector3(0f, 40f, -10f), typeof(Camera), typeof(CarCameras), typeof(CarCamerasController), typeof(TargetFinder));
            camera.tag = "MainCamera";
        }

        /// <summary>Terrain, the road, cones and borders, and one object for each course.</summary>
        static Transform Environment(Transform parent)
        {
            Transform environment = Make("Environment", parent).transform;
            Make(CoursePrefs.TERRAIN, environment);
            GameObject roadObject = Road("RoadObject", Make(CoursePrefs.ROAD, environment).transform, 0f).gameObject;
            // The collider is 10 wide to match roadWidth and 1 thick. Its center at y -0.5 puts
            // its top at y 0, and its center at z 250 makes it span z 0 to 500.
            Box(roadObject, new Vector3(10f, 1f, RoadLength), Layers.ROAD).center = new Vector3(0f, -0.5f, RoadLength / 2f);

            Transform scoring = Make("Scoring", environment).transform;
            // The three cones stand at x -2, left of the road's centre line, at z 100, 200 and
            // 300.
            foreach (float z in new[] { 100f, 200f, 300f })
                Scoring("Cone", scoring, new Vector3(-2f, 0.5f, z), new Vector3(0.5f, 1f, 0.5f), ScoringObjectType.Cone);
            // The borders sit at x ±6, just outside the road edges at ±5, and each runs the road's
            // full length from a center at z 250.
            Scoring("Border", scoring, new Vector3(-6f, 0.5f, RoadLength / 2f), new Vector3(1f, 1f, RoadLength), ScoringObjectType.Border);
            Scoring("Border", scoring, new Vector3(6f, 0.5f, RoadLength / 2f), new Vector3(1f, 1f, RoadLength), ScoringObjectType.Border);

            foreach (int id in Courses)
            {
                Transform courseObject = Inactive(Make("Course_" + id, environment)).transform;
                Make(CoursePrefs.DECOR, courseObject, new Vector3(9f, 0f, RoadLength - 10f), typeof(MeshRenderer));
                // Player start z is 10 + (id mod 10) × 2. Course 1 starts at 12 and course 8 at
                // 26, and courses 11 and 18 repeat those same two spots.
                Make(CoursePrefs.PLAYER, courseObject, new Vector3(2f, 1.5f, 10f + id % 10 * 2f));
                // The GoTo box, 8 by 4 by 12, sits at z 470, 30 short of the road's north end. It
                // starts inactive.
                Box(Inactive(Make("GoTo", courseObject, new Vector3(2f, 1.5f, RoadLength - 30f), typeof(HookStateTransiever))), new Vector3(8f, 4f, 12f), 0, true);
            }
            return environment;
        }

        static RoadObjectScript Road(string name, Transform parent, float x)
        {
            RoadObjectScript road = Add<RoadObjectScript>(name, parent);
            road.roadWidth = 10f;
            // Indices 0 to 100 give 101 points from z 0 to 500 in steps of 5. The left and right
            // edges lie 5 either side of x, which gives the 10-unit width set above.
            road.leftVecs = Enumerable.Range(0, 101).Select(i => new Vector3(x - 5f, 0f, i * 5f)).ToArray();
            road.rightVecs = Enumerable.Range(0, 101).Select(i => new Vector3(x + 5f, 0f, i * 5f)).ToArray();
            return road;
        }

        /// <summary>
        /// What lives beside the missions: wind, traffic on a highway east of the route, obstacles,
        /// course 8's trailer to the west, static decoration, a test road far west, the template game state.
        /// </summary>
        static GameObject World(Transform environment, Transform prefabs)
        {
            // The wind box is centered at z 220 and, at 40 deep, covers z 200 to 240 across the
            // road.
            Box(Make("Wind", environment, new Vector3(0f, 2f, 220f), typeof(WindArea)), new Vector3(20f, 6f, 40f), 0, true);

            // The highway hangs under the ROAD object from Environment, so Environment must run
            // first. At x 25 its edges lie at 20 and 30, clear of the main road's edge at 5.
            RoadObjectScript highway = Road("Highway", environment.FindChild(CoursePrefs.ROAD), 25f);
            TrafficController traffic = Add<TrafficController>(CoursePrefs.TRAFFIC, environment);
            traffic.minSpeed = 1f;
            traffic.maxSpeed = 3f;
            traffic.yOffset = 0.5f;
            PhysicMaterial ride = new PhysicMaterial("Ride"), wreck = new PhysicMaterial("Wreck");
            for (int i = 0; i < 4; i++)
            {
                GameObject car = Make("Car" + i, traffic.transform, typeof(EasyRoadDriver), typeof(DynamicVehicleBehavior), typeof(MeshRenderer), typeof(Rigidbody));
                Box(car, new Vector3(2f, 1.5f, 4.5f), Layers.VIHECLE);
                car.rigidbody.mass = 1000f;
                EasyRoadDriver driver = car.GetComponent<EasyRoadDriver>();
                driver.road = highway;
                // Odd cars, 1 and 3, are set to drive from the highway's end and even cars from
                // its start; every driver starts disabled.
                driver.driveFromEnd = i % 2 == 1;
                driver.enabled = false;
                DynamicVehicleBehavior dynamic = car.GetComponent<DynamicVehicleBehavior>();
                // All four cars share one ride material and one wreck material, made once before
                // the loop.
                dynamic.rideMaterial = ride;
                dynamic.wreckMaterial = wreck;
            }

            Transform obstacles = Make(CoursePrefs.OBSTACLES, environment).transform;
            foreach (float z in new[] { 250f, 350f })
            {
                // The obstacles stand at x -2, in the cones' lane, at z 250 and 350, five units
                // up.
                GameObject obstacle = Make("Obstacle", obstacles, new Vector3(-2f, 5f, z), typeof(ObstacleBehavior), typeof(ObstaclePlacer), typeof(MeshRenderer));
                Box(obstacle, Vector3.one);
                // A single-bit mask selects only the truck layer, the layer that Vehicle puts the
                // truck prefabs on.
                obstacle.GetComponent<ObstacleBehavior>().layers = new LayerMask[] { 1 << Layers.TRUCK };
            }

            // The trailer is parented under Course_8 from Environment and sits 30 west of the road
            // at z 100.
            GameObject trailer = Make("Trailer", environment.FindChild("Course_8"), new Vector3(-30f, 1.5f, 100f), typeof(Trailer), typeof(TrailerHooker), typeof(Axles), typeof(Rigidbody), typeof(MeshRenderer));
            trailer.tag = "Trailer";
            Box(trailer, new Vector3(2.4f, 2.5f, 8f));
            trailer.rigidbody.isKinematic = true;
            trailer.GetComponent<Axles>().allWheels = new[] { Make("Wheel", trailer.transform, new Vector3(0f, -1f, -2f), typeof(Wheel)).GetComponent<Wheel>() };
            // The hook sits 5.5 ahead of the trailer's centre, 1.5 past the front of its 8-long
            // box.
            GameObject hook = Make("Hook", trailer.transform, new Vector3(0f, 0f, 5.5f), typeof(HookStateTransiever));
            Box(hook, new Vector3(3f, 3f, 3f), 0, true);
            trailer.GetComponent<TrailerHooker>().hookStateTransiever = hook.GetComponent<HookStateTransiever>();

            // The decoration group sits 40 east of the road, with houses at z 100, 250 and 400
            // relative to it.
            Transform decoration = Make("Static decoration", environment, new Vector3(40f, 0f, 0f), typeof(BatchingTest)).transform;
            foreach (float z in new[] { 100f, 250f, 400f })
                Make("House", decoration, new Vector3(0f, 0f, z), typeof(MeshRenderer));

            GameObject testCar = Make("Test car", environment, new Vector3(-60f, 0.5f, 0f), typeof(Drivetrain), typeof(MeshRenderer));
            // The test road at x -60 has edges at -65 and -55, well west of every other road.
            Road("Test road", environment, -60f).gameObject.AddComponent<TestRoad>().vehicle = testCar;

            GameObject follow = Make("Follow Camera", environment, typeof(Camera), typeof(CameraBehavior));
            follow.GetComponent<CameraBehavior>().target = testCar;
            follow.GetComponent<CameraBehavior>().offset = new Vector3(0f, 10f, -15f);

            GameState state = Make("GameState", null, typeof(AudioSource), typeof(GameState)).GetComponent<GameState>();
            // GameState has no parent; its spawn point lies 30 west of the road at z 20.
            state.spawnPoint = Make("Spawn point", environment, new Vector3(-30f, 0.5f, 20f)).transform;
            state.playerPrefab = Make("Template player", prefabs, typeof(MeshRenderer));
            return testCar;
        }

        static void Scoring(string name, Transform parent, Vector3 position, Vector3 size, ScoringObjectType type)
        {
            GameObject go = Make(name, parent, position, typeof(ScoringObject), typeof(MeshRenderer));
            Box(go, size);
            ScoringObject scoring = go.GetComponent<ScoringObject>();
            scoring.type = type;
            // Cones and borders alike score Config.lowPenalty, whatever their type.
            scoring.points = Config.lowPenalty;
        }

        /// <summary>A vehicle prefab: the truck on the truck layer, its driving, a door the driver walks to.</summary>
        static GameObject Vehicle(string name, Transform prefabs, bool siren)
        {
            GameObject go = Make(name, prefabs, typeof(Truck), typeof(MobileControllerAdapter), typeof(Distanceometr), typeof(Drivetrain), typeof(Rigidbody));
            go.tag = Config.PlayerTag;
            // The 2.4 by 2.5 by 6 box puts the vehicle on the truck layer that obstacles mask for.
            Box(go, new Vector3(2.4f, 2.5f, 6f), Layers.TRUCK);
            go.rigidbody.mass = 1500f;
            // The door child sits at x -1.3, just outside the 1.2 half-width on the left side.
            Make("door", go.transform, new Vector3(-1.3f, 0.5f, 1.5f));
            CabinSwitcher views = go.AddComponent<CabinSwitcher>();
            views.body = Make("Body", go.transform, typeof(MeshRenderer));
            views.cabin = Inactive(Make("Cabin", go.transform, typeof(MeshRenderer)));
            Parktronic parktronic = go.AddComponent<Parktronic>();
            parktronic.sign = Make("Parktronic sign", prefabs, typeof(MeshRenderer));
            // The hook receiver at z -3.2 lies just behind the rear of the 6-long body, which ends
            // at -3.
            Make("Hook Reciever", go.transform, new Vector3(0f, 0f, -3.2f));

            Truck truck = go.GetComponent<Truck>();
            truck.smoke = Inactive(Make("Smoke", go.transform, typeof(ParticleSystem)));
            truck.flashingLight = Inactive(Make("FlashingLight", go.transform, typeof(MeshRenderer)));
            // Vehicles without a siren leave the field unset.
            if (siren) truck.siren = new AudioClip("Siren");

            MobileControllerAdapter adapter = go.GetComponent<MobileControllerAdapter>();
            adapter.drivetrain = go.GetComponent<Drivetrain>();
            // Each of the seven controls gets its own new TouchButton, so no instance is shared
            // between controls or between vehicles.
            adapter.throttleButton = new MobileControllerAdapter.TouchButton();
            adapter.brakeButton = new MobileControllerAdapter.TouchButton();
            adapter.handbrakeButton = new MobileControllerAdapter.TouchButton();
            adapter.gearUpButton = new MobileControllerAdapter.TouchButton();
            adapter.gearDownButton = new MobileControllerAdapter.TouchButton();
            adapter.steerLeft = new MobileControllerAdapter.TouchButton();
            adapter.steerRigth = new MobileControllerAdapter.TouchButton();
            return go;
        }

        /// <summary>The HUD and every screen UIController names; the settings live on the pause screen.</summary>
        static UIController Hud(Transform ui, CourseController course, GameController game)
        {
            UIController c = Add<UIController>("UIController", ui);
            Transform hud = Make("GameScreen", ui).transform;
            c.gameScreen = hud.gameObject;
            Make("Gas", hud, typeof(NGUIClickHandler), typeof(GasButton));
            Make("Brake", hud, typeof(NGUIClickHandler), typeof(BrakeButton));
            // The steering arrows are grouped under one Arrows object, which the controller holds
            // as steerButtons.
            c.steerButtons = Make("Arrows", hud);
            Make("Left", c.steerButtons.transform, typeof(NGUIClickHandler));
            Make("Right", c.steerButtons.transform, typeof(NGUIClickHandler));
            Make("Pause", hud, typeof(PauseButton));
            Make("View trigger", hud, typeof(ViewTrigger));
            c.taskLabel = Label("Task", hud);
            c.timeLabel = Label("Time", hud);
            c.speedoMeter = Label("Speed", hud);
            c.distanceLabel = Label("Distance", hud);
            c.pointCounter = Label("Points", hud);
            // Health and Damage are not referenced by the controller; they sit on the HUD by their
            // own components.
            Label("Health", hud).gameObject.AddComponent<Health>();
            Make("Damage", hud, typeof(UISlider), typeof(DamageListener));

            Transform popups = Make("Popups", hud).transform;
            c.floatingPoints = Popup("Floating", popups, "");
            // Each popup label shows a sign and a Config amount, such as "-" followed by
            // mediumPenalty, while Floating starts empty.
            c.lowPenaltyPoints = Popup("LowPenalty", popups, "-" + Config.lowPenalty);
            c.mediumPenaltyPoints = Popup("MediumPenalty", popups, "-" + Config.mediumPenalty);
            c.highPenaltyPoints = Popup("HighPenalty", popups, "-" + Config.highPenalty);
            c.mediumRewardPoints = Popup("MediumReward", popups, "+" + Config.normalReward);
            c.nullRewardPoints = Popup("NullReward", popups, "+" + Config.lowReward);

            c.briefingScreen = Inactive(Make("BriefingScreen", ui));
            c.briefingMessageLabel = Label("Briefing", c.briefingScreen.transform);
            GameObject start = Make("Start", c.briefingScreen.transform);
            // Start carries two Message links: StartGame on the game controller and
            // SwitchBriefingScreen on the UI controller.
            Message(start, game.gameObject, "StartGame");
            Message(start, c.gameObject, "SwitchBriefingScreen");
            c.chooseScreen = Inactive(Make("ChooseScreen", ui));
            // Five choice buttons, named after their ChooseType values, all point at the same
            // course controller.
            foreach (ChooseType type in new[] { ChooseType.Police, ChooseType.Ambulance, ChooseType.Firetruck, ChooseType.Bus, ChooseType.Self })
            {
                ChooseButton button = Add<ChooseButton>(type.ToString(), c.chooseScreen.transform);
                button.type = type;
                button.controller = course;
            }
            c.missionFailedScreen = Inactive(Make("MissionFailedScreen", ui));
            c.messageLabel = Label("Message", c.missionFailedScreen.transform);
            // Each Restart is told the screen it sits on; the pause screen and results screen get
            // their own Restart the same way.
            Add<Restart>("Restart", c.missionFailedScreen.transform).currentScreen = c.missionFailedScreen;

            c.pauseScreen = Inactive(Make("PauseScreen", ui));
            Make("Resume", c.pauseScreen.transform, typeof(PauseButton));
            Add<Restart>("Restart", c.pauseScreen.transform).currentScreen = c.pauseScreen;
            // The settings controls built here are a child of the pause screen, not a screen of
            // their own.
            Settings(Make("Settings", c.pauseScreen.transform).transform);

            c.gameOverScreen = Inactive(Make("GameOverScreen", ui));
            c.courseSelectionScreen = Inactive(Make("CourseSelectionScreen", ui));
            c.loadingScreen = Inactive(Make("LoadingScreen", ui));
            return c;
        }

        static GameObject Popup(string name, Transform parent, string text)
        {
            GameObject go = Inactive(Make(name, parent, typeof(UISprite)));
            Label("Points", go.transform, text);
            return go;
        }

        /// <summary>The results screen: every counter, both signs, the next and restart buttons, reward badges.</summary>
        static ScoreUIController Results(Transform ui)
        {
            GameObject screen = Inactive(Make("MissionCompleteScreen", ui, typeof(ScoreUIController), typeof(AudioSource)));
            ScoreUIController s = screen.GetComponent<ScoreUIController>();
            // Every public field whose name ends in Counter gets a label named after it: the first
            // letter is upper-cased and the 7-letter suffix dropped. For example, "timeCounter"
            // becomes "Time".
            foreach (var field in typeof(ScoreUIController).GetFields().Where(f => f.Name.EndsWith("Counter")))
                field.SetValue(s, Label(char.ToUpper(field.Name[0]) + field.Name.Substring(1, field.Name.Length - 8), screen.transform).gameObject);
            s.passSign = Inactive(Label("PassSign", screen.transform, "Passed").gameObject);
            s.notPassSign = Inactive(Label("NotPassSign", screen.transform, "Not passed").gameObject);
            s.smallHit = new AudioClip("Small hit");
            s.bigHit = new AudioClip("Big hit");
            Make("Next", screen.transform, typeof(NextCourse));
            Add<Restart>("Restart", screen.transform).currentScreen = screen;
            // Three reward stacks, at 25, 50 and 75 percent, each get an inactive Filled label
            // naming their percentage.
            foreach (int percent in new[] { 25, 50, 75 })
            {
                RewardStack reward = Add<RewardStack>("Reward" + percent, screen.transform);
                reward.pointsPercentLimit = percent;
                reward.filledReward = Inactive(Label("Filled", reward.transform, percent + "% reward").gameObject);
            }
            return s;
        }
    }
}
