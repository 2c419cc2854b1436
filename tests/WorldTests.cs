/*
 * Checks the systems around the missions in the same harness: weather, traffic and how it reacts
 * to the truck, obstacles, camera views, the template game state and the parking aid. Most tests
 * move Truck.instance by setting its transform directly, wait simulated seconds, and then check
 * positions, visibility, the log or the loaded scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene around the missions: weather, traffic, obstacles, views, the template state, the parking aid.</summary>
public class WorldTests : Harness
{
    [Fact]
    public void RainFollowsThePlayerLoopsItsSoundAndWindPushes()
    {
        Play(3);
        Truck truck = Truck.instance;
        Assert.NotNull(Find("WeatherManager/Rain(Clone)"));
        AudioSource sound = Find("Rain(Clone)/WeatherSound").GetComponent<AudioSource>();
        Assert.True(sound.loop && sound.isPlaying);

        // Starting at x 2, the truck must drift below x 1 within two seconds, and the rain drops
        // must stay within a unit of it.
        truck.transform.position = new Vector3(2f, 1.5f, 220f);
        Run("wait 2");
        Assert.True(truck.transform.position.x < 1f);
        Assert.True(Vector3.Distance(truck.transform.position, Find("Rain drops(Clone)").transform.position) < 1f);
    }

    [Fact]
    public void TrafficDrivesStopsOffScreenForTheTruckAndResumes()
    {
        Play(1);
        EasyRoadDriver[] drivers = Enumerable.Range(0, 4).Select(i => Find("Traffic/Car" + i).GetComponent<EasyRoadDriver>()).ToArray();
        Assert.All(drivers, d => Assert.InRange(d.speed, 1f, 3f));
        Transform car = Find("Traffic/Car0").transform;
        Vector3 before = car.position;
        Run("wait 0.5");
        Assert.True(car.position.z > before.z);

        // Putting the truck 40 units ahead of Car0 makes the car stop where no camera sees it;
        // after the truck moves away the car must move again.
        Truck.instance.transform.position = new Vector3(car.position.x, 1.5f, car.position.z + 40f);
        Run("wait 8");
        Vector3 stopped = car.position;
        Run("wait 0.5");
        Assert.Equal(stopped, car.position);
        Assert.False(car.GetComponent<MeshRenderer>().isVisible);

        Truck.instance.transform.position = new Vector3(2f, 1.5f, 20f);
        Run("wait 11");
        Assert.NotEqual(stopped, car.position);
    }

    [Fact]
    public void TrafficKeepsToTheHighwayForAWholeLapEitherWay()
    {
        Play(1);
        EasyRoadDriver[] drivers = Enumerable.Range(0, 2).Select(i => Find("Traffic/Car" + i).GetComponent<EasyRoadDriver>()).ToArray();
        // At speed 10 the two cars are checked every 0.1 seconds for 11 seconds, and each must
        // keep x between 20 and 30 at every step.
        foreach (EasyRoadDriver driver in drivers) driver.speed = 10f;
        for (int step = 0; step < 110; step++)
        {
            Run("wait 0.1");
            Assert.All(drivers, d => Assert.InRange(d.transform.position.x, 20f, 30f));
        }
    }

    [Fact]
    public void AHitWrecksACarWhichResumesAfterLeavingViewAndObstaclesVanish()
    {
        Play(1);
        Transform car = Find("Traffic/Car1").transform;
        // From 30 units behind Car1 the truck reaches it within six seconds, and the hit gives the
        // car's collider the Wreck material.
        Truck.instance.transform.position = new Vector3(car.position.x, 1.5f, car.position.z - 30f);
        Run("wait 6");
        Assert.Equal("Wreck", car.GetComponent<Collider>().material.name);
        Vector3 wrecked = car.position;

        // Turning the truck to face minus z and moving it away takes the car out of view; it stays
        // put for five seconds and then moves more than 5 units.
        Truck.instance.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        Truck.instance.transform.position = new Vector3(2f, 1.5f, 20f);
        Run("wait 5");
        Assert.False(car.GetComponent<MeshRenderer>().isVisible);
        Assert.True(Vector3.Distance(wrecked, car.position) < 1f);
        Run("wait 6");
        Assert.True(Vector3.Distance(wrecked, car.position) > 5f);

        GameObject obstacle = Find("Obstacles/Obstacle");
        Assert.Equal(0f, obstacle.transform.position.y);
        Truck.instance.transform.position = obstacle.transform.position + new Vector3(0f, 1.5f, 0f);
        Run("wait 1");
        // Unity's bool conversion of a destroyed object is false, so the obstacle must survive one
        // second of contact and be gone by 2.1 seconds.
        Assert.True(obstacle);
        Run("wait 1.1");
        Assert.False(obstacle);
    }

    [Fact]
    public void ViewTriggerSwitchesCabinAndBodyAndTheFollowCameraKeepsItsOffset()
    {
        Play(1);
        Run("click View trigger");
        Assert.NotNull(Find("Police(Clone)/Cabin"));
        Assert.Null(Find("Police(Clone)/Body"));
        Run("click View trigger");
        Assert.Null(Find("Police(Clone)/Cabin"));
        Assert.NotNull(Find("Police(Clone)/Body"));

        CameraBehavior follow = Find("Follow Camera").GetComponent<CameraBehavior>();
        // Exact equality: the follow camera must sit at its target's position plus the offset.
        Assert.Equal(follow.target.transform.position + follow.offset, follow.transform.position);
    }

    [Fact]
    public void GameStateSpawnsItsPlayerEntersRestartsAndReturnsToTheMenu()
    {
        Load(1);
        Assert.Contains("GameRoot > set new state: GameState", Log);
        Assert.Equal("Template player(Clone)", GameRoot.Player.name);
        Assert.Equal(Find("Spawn point").transform.position, GameRoot.Player.position);
        Assert.True(GameRoot.Game.gameStarted);
        Assert.Contains("loadAd(YOUR_LEADBOLT_ALERT_ID)", Log);

        GameObject player = GameRoot.Player.gameObject;
        Run("send GameState OnRestartLevel", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        // The old player is destroyed by the reload, and Unity's == treats it as null, while a new
        // clone takes its place.
        Assert.True(player == null);
        Assert.Equal("Template player(Clone)", GameRoot.Player.name);

        Run("send GameState OnReturnToMenu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ParkingAidPointsAtTheTrailerHookUntilHookedUp()
    {
        Play(8);
        Truck truck = Truck.instance;
        // The truck is placed near the trailer; the sign must not appear until the truck has
        // braked and stood still.
        truck.transform.position = new Vector3(-30f, 1.5f, 113f);
        Run("wait 0.1");
        Assert.Null(Find("Parktronic sign(Clone)"));

        Run("press Brake", "wait 0.4", "release Brake", "wait 1.5");
        Transform sign = Find("Police(Clone)/Parktronic sign(Clone)").transform;
        Vector3 toHook = (Find("Trailer/Hook").transform.position - sign.position).normalized;
        // A dot product above 0.99 allows about 8 degrees between the sign's forward direction and
        // the hook.
        Assert.True(Vector3.Dot(sign.forward, toHook) > 0.99f);

        Run("wait 3");
        Assert.True(truck.HookedUp);
        Assert.Null(Find("Parktronic sign(Clone)"));
        // Hooking up removes the sign and makes the trailer's rigidbody non-kinematic, so physics
        // now moves it.
        Assert.False(Find("Trailer").rigidbody.isKinematic);
    }

    [Fact]
    public void TestRoadDrivesItsCarAndTheSpeedometerReadsIt()
    {
        Play(1);
        Transform car = Find("Test car").transform;
        Assert.Equal(-56.5f, car.position.x, 1);
        Assert.True(car.position.z > 0f);
        Assert.Equal("0", Find("Speedometer").GetComponent<GUIText>().text);
        Assert.Equal(3, Find("Static decoration").transform.childCount);
    }
}
