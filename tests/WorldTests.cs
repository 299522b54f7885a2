/*
 * Checks how a built level sizes and moves the pieces tied to its camera. That covers the camera
 * trigger and spawn points, the size option slider, camera targeting across vehicle swaps, endless
 * map reuse, map loading into stickmen, backgrounds, hexagons, and a rider that only animates
 * inside the camera trigger. Most tests move the current vehicle by setting its Rigidbody2D
 * velocity and running the engine for set seconds, so the expected positions are speed times time.
 * The saved camera size is kept in PlayerPrefs under SIZE_CAM_II.
 */
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    static GameObject Level()
    {
        Scenes.BuildLevel();
        Engine.Step();
        return Find<VehiclesManager>().current;
    }

    /// <summary>
    /// Columns are screen width, screen height, saved size, expected orthographic size and width
    /// ratio. The expected size is the saved value plus 3 (2 to 5, 4 to 7, 0 to 3). Row one leaves
    /// the key unset and still gets 5, so 2 is what an empty save behaves as.
    /// </summary>
    [Theory]
    [InlineData(1920, 1080, 2, 5, 1.7f)]
    [InlineData(1500, 1000, 4, 7, 1.5f)]
    [InlineData(1024, 768, 0, 3, 1.3333334f)]
    public void TriggerIsSizedFromTheCameraAndSavedSize(int width, int height, float saved, float size, float ratio)
    {
        Screen.width = width;
        Screen.height = height;
        if (saved != 2) PlayerPrefs.SetFloat("SIZE_CAM_II", saved);
        Level();
        var trigger = Find<TriggerCamera>();
        // The height is size times 2.2, and the width is that height times the ratio times 1.2.
        // For row two: 7 × 2.2 = 15.4, then × 1.5 × 1.2 = 27.72. The second spawn point sits half
        // of that, 13.86, right of the camera.
        float w = size * 2.2f * ratio * 1.2f;
        Assert.Equal(size, Camera.main.orthographicSize);
        Assert.Equal(new Vector2(w, size * 2.2f), trigger.collTrigger.size);
        Assert.Equal(new Vector2(2, 0), trigger.collTrigger.offset);
        Assert.Equal(w, Logic.xWidth, 3);
        Assert.Equal(w / 2, trigger.transSpawn[1].position.x - Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void SizeOptionShowsChangesAndSavesTheCameraSize()
    {
        // A saved size of 3 shows as slider 0.5 and text "6". So the slider is the saved value
        // over 6, and the text is the saved value plus 3.
        PlayerPrefs.SetFloat("SIZE_CAM_II", 3);
        var g = Scenes.Make("Option");
        var option = g.AddComponent<SizeCameraOption>();
        option.sliderSize = Scenes.Child<Slider>(g.transform, "Slider");
        option.TextSize = Scenes.Child<Text>(g.transform, "Text");
        g.SetActive(true);
        Assert.Equal(0.5f, option.sliderSize.value);
        Assert.Equal("6", option.TextSize.text);
        // At slider 0.25 the text reads 4.5, and saving stores 0.25 × 6 = 1.5.
        option.sliderSize.value = 0.25f;
        option.ChangeValue();
        Assert.Equal("4.5", option.TextSize.text);
        option.OnSaveValue();
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("SIZE_CAM_II"));
    }

    [Fact]
    public void CameraFollowsTheCurrentCarOnly()
    {
        var car = Level();
        var targets = Find<ProCamera2D>().targets;
        // The car is targeted with offset (2,-0.5). After moving it to (10,1), one step puts the
        // camera at (12,0.5,-10), with no lag in this setup.
        Assert.Equal(new Vector2(2, -0.5f), targets[car.transform]);
        car.transform.position = new Vector3(10, 1);
        Engine.Step();
        Assert.Equal(new Vector3(12, 0.5f, -10), Camera.main.transform.position);
        // Index 1 recreates the vehicle as the tank at the car's last position. The target list
        // then holds only the tank, so the car's entry was removed.
        Logic.VehicleIndex = 1;
        Find<VehiclesManager>()._CreateVehicle();
        var tank = Find<VehiclesManager>().current;
        Assert.StartsWith("Tank", tank.name);
        Assert.Equal(car.transform.position, tank.transform.position);
        Assert.Equal(new[] { tank.transform }, targets.Keys);
    }

    [Fact]
    public void EndlessMapPlacesSpawnsAndReusesParts()
    {
        var car = Level();
        var parts = Find<AutoCreateMapEndless>().Parts;
        // At 30 units/s one part starts at x 20. After 1.4 s, or 42 units, a second part sits at
        // 100, 80 further on.
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
        Assert.Equal(new[] { 20f }, parts.Where(p => p.activeSelf).Select(p => p.transform.position.x));
        Engine.Run(1.4f);
        Assert.Equal(new[] { 20f, 100f }, parts.Where(p => p.activeSelf).Select(p => p.transform.position.x).OrderBy(x => x));
        // Each stickman's sprites share one sorting layer. The seven spawned so far cycle
        // STICKMAN1 to STICKMAN6 and then wrap back to STICKMAN1.
        var layers = Object.FindObjectsOfType<FileSetup>().Select(f => f.GetComponentsInChildren<SpriteRenderer>().Select(s => s.sortingLayerName).Distinct().Single());
        Assert.Equal(new[] { "STICKMAN1", "STICKMAN2", "STICKMAN3", "STICKMAN4", "STICKMAN5", "STICKMAN6", "STICKMAN1" }, layers);
        // After 3.4 s the first part is deactivated, and 0.6 s later that same object sits at 260.
        // Three seconds on it is active again, with 21 stickmen in all.
        Engine.Run(2);
        Assert.False(parts[0].activeSelf);
        Engine.Run(0.6f);
        Assert.Equal(260, parts[0].transform.position.x);
        Engine.Run(3);
        Assert.True(parts[0].activeSelf);
        Assert.Equal(21, Count<FileSetup>());
    }

    [Theory]
    [InlineData(8, true)]
    [InlineData(2, false)]
    public void MapLoadsByIndexAndTurnsSpawnPointsIntoStickmen(int index, bool night)
    {
        Logic.mapIndex = index;
        var map = Scenes.Prefab("Map");
        var points = Scenes.Child<Transform>(map.transform, "Points");
        points.tag = "SpawnPoints";
        // The four points are plain, runner, zombie and plain. Plain points take the named Blue
        // prefab, a runner takes stickmanRun[0] and a zombie runner takes stickmanRun[1], which is
        // the order asserted below.
        foreach (var (run, zombie) in new[] { (false, false), (true, false), (true, true), (false, false) })
        {
            var point = Scenes.Child<PointSpawnScript>(points, "Point");
            point.isRun = run;
            point.isZombie = zombie;
        }
        // The map resource name is MAP plus index + 1, so index 8 loads Maps/MAP9.
        Resources.Register("Maps/MAP" + (index + 1), map);
        GameObject Stickman(string name)
        {
            var s = Scenes.Prefab(name);
            s.AddComponent<FileSetup>();
            Scenes.Child<SpriteRenderer>(s.transform, name);
            return s;
        }
        Resources.Register("StickmanNormal/Blue", Stickman("Blue"));
        var g = Scenes.Make("Level");
        var manager = g.AddComponent<MapManager>();
        // The flame is created with the opposite of the expected state, so the assertion only
        // passes if MapManager set it. Index 8 shows it and index 2 hides it.
        manager.FlameNight = Scenes.Child<Transform>(g.transform, "Flame", !night).gameObject;
        g.AddComponent<SpawnStickmanManager>().Set("stickmanNames", "Blue").stickmanRun = new[] { Stickman("Runner"), Stickman("Zombie") };
        g.SetActive(true);
        Engine.Step();
        Assert.Equal(night, manager.FlameNight.activeSelf);
        var stickmen = Object.FindObjectsOfType<FileSetup>();
        // Spawned stickmen are named Stickman_0 upward in point order and given STICKMAN1 upward
        // as layers. All spawn points are consumed.
        Assert.Equal(new[] { "Stickman_0", "Stickman_1", "Stickman_2", "Stickman_3" }, stickmen.Select(s => s.gameObject.name));
        Assert.Equal(new[] { "Blue", "Runner", "Zombie", "Blue" }, stickmen.Select(s => s.GetComponentsInChildren<SpriteRenderer>()[0].gameObject.name));
        Assert.Equal(new[] { "STICKMAN1", "STICKMAN2", "STICKMAN3", "STICKMAN4" }, stickmen.Select(s => s.GetComponentsInChildren<SpriteRenderer>()[0].sortingLayerName));
        Assert.Equal(0, GameObject.FindGameObjectWithTag("SpawnPoints").transform.childCount);
    }

    [Fact]
    public void BackgroundsEaseWithTheCarAndJumpAhead()
    {
        var car = Level();
        var layers = Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "A" || t.gameObject.name == "B").ToArray();
        // While the car is still, both layers named A and B stay at x 0.
        Engine.Run(0.5f);
        Assert.All(layers, t => Assert.Equal(0, t.position.x));
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
        Engine.Run(0.5f);
        // At speed 20, layer B ends up more than a unit behind A, and A stays behind the
        // background mover.
        Assert.InRange(layers[1].position.x, 1, layers[0].position.x - 1);
        Assert.InRange(layers[0].position.x, 1, Find<BackgroundAutoMove>().transform.position.x);
        car.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Run(0.1f);
        // Placing a layer on the camera's x makes the next step jump it 100 units ahead of the
        // camera.
        layers[1].position = Camera.main.transform.position;
        Engine.Step();
        Assert.Equal(100, layers[1].position.x - Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void HexagonsSpawnEveryHalfScreenDriftAndReturnToThePool()
    {
        var car = Level();
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
        // At speed 20, nothing has spawned after 8 units of travel, but a hexagon exists after 12.
        Engine.Run(0.4f);
        Assert.Equal(0, Count<HexagonBG>());
        Engine.Run(0.2f);
        var first = Find<HexagonBG>();
        float x = first.transform.position.x;
        Engine.Run(0.5f);
        // The first hexagon drifts 5 units in 0.5 s, and by then a second one has spawned.
        Assert.Equal(x + 5, first.transform.position.x, 1);
        Assert.Equal(2, Count<HexagonBG>());
        Engine.Run(2.4f);
        // Stopping the car for 2 s lets the first hexagon deactivate. Driving again for 0.6 s
        // brings that same object back.
        car.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Run(2);
        Assert.False(first.gameObject.activeSelf);
        car.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
        Engine.Run(0.6f);
        Assert.True(first.gameObject.activeSelf);
    }

    [Fact]
    public void RiderFollowsItsVehicleAndMovesOnlyInsideTheCamera()
    {
        var vehicle = Scenes.Make("Vehicle");
        var joints = new[] { vehicle.AddComponent<WheelJoint2D>(), vehicle.AddComponent<WheelJoint2D>() };
        var rider = Scenes.Make("Rider");
        // The rider starts at (1,2) with the vehicle at the origin. Moving the vehicle to (5,0)
        // puts the rider at (6,2), so the offset is kept.
        rider.transform.position = new Vector3(1, 2);
        var anim = rider.AddComponent<Animator>();
        rider.AddComponent<StickmanWithVehicle>().Set("anim", anim).parent = vehicle.transform;
        vehicle.SetActive(true);
        rider.SetActive(true);
        Engine.Step();
        var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
        var trigger = new GameObject("Trigger").AddComponent<BoxCollider2D>();
        trigger.tag = "TRIGGERCAMERA";
        // Staying in a plain collider leaves the animator and both wheel joints off. Staying in
        // the TRIGGERCAMERA collider turns them all on, and leaving it turns them off again.
        rider.SendMessage("OnTriggerStay2D", ground);
        Assert.False(anim.enabled || joints.Any(j => j.enabled));
        rider.SendMessage("OnTriggerStay2D", trigger);
        Assert.True(anim.enabled && joints.All(j => j.enabled));
        vehicle.transform.position = new Vector3(5, 0);
        Engine.Step();
        Assert.Equal(new Vector3(6, 2), rider.transform.position);
        rider.SendMessage("OnTriggerExit2D", trigger);
        Assert.False(anim.enabled || joints.Any(j => j.enabled));
    }
}
