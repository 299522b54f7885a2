// The start: does the host's part for the menu and the level, steps frames, feeds input and prints
// what the game did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CnControls;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

PlayerPrefs.SetInt("COINS", 500);
Scenes.BuildMenu();
Engine.Step();
var modes = Scenes.Find<ModeManager>().content.GetComponentsInChildren<ProductCustom>();
Console.WriteLine($"Menu: {PlayerPrefs.GetInt("COINS")} coins, modes {modes[0].textName.text} ({modes[0].textPrice.text}) and {modes[1].textName.text} ({modes[1].textPrice.text})");
modes[1].OnClick();
Console.WriteLine($"Unlocked {modes[1].textName.text}: {PlayerPrefs.GetInt("COINS")} coins left");
modes[0].OnClick();
Console.WriteLine($"Chose {modes[0].textName.text}: map index {Logic.mapIndex}, scene {SceneManager.requestedScene} asked for, music playing: {Scenes.Find<SoundAndMusicPower>().bgMusic.isPlaying}");

Engine.Reset();
Scenes.BuildLevel();
Engine.Step();
var car = Scenes.Find<VehiclesManager>().current;
car.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
Console.WriteLine($"Level: trigger width {Logic.xWidth:F2}, camera size {Camera.main.orthographicSize}, {car.name} at {car.transform.position}");
var cooldown = Scenes.Find<CooldownButton>();
cooldown.btn.Press();
Engine.Step();
Console.WriteLine($"Fire pressed: {Scenes.Count<BulletScript>()} bullet, cooldown fill {cooldown.imgFill.fillAmount:F2}, sounds: {string.Join(", ", AudioSource.played)}");
Engine.Run(0.3f);
Console.WriteLine($"0.3 s later: {Scenes.Count<BulletScript>()} bullets, sounds: {string.Join(", ", AudioSource.played)}, car speed {WheelJointCarMovement.velocity:F2}");
// There is no physics here: the host tells the first bullet that it hit something at (30, 1).
Scenes.Find<BulletScript>().SendMessage("OnCollisionEnter2D", new Collision2D { contacts = new[] { new ContactPoint2D { point = new Vector2(30, 1) } } });
Engine.Step();
Console.WriteLine($"A bullet hit: {Scenes.Count<BulletScript>()} bullet left, hit effect at {Scenes.Find<HitControl>().transform.position}");
for (int second = 1; second <= 6; second++)
{
    Engine.Run(1);
    var parts = Scenes.Find<AutoCreateMapEndless>().Parts.Where(p => p.activeSelf).Select(p => $"{p.name} at {p.transform.position.x}");
    Console.WriteLine($"{second + 0.3f:F1} s: car x {car.transform.position.x:F1}, camera x {Camera.main.transform.position.x:F1}, parts on: {string.Join(", ", parts)}; "
        + $"{Scenes.Count<FileSetup>()} stickmen, {Scenes.Count<HexagonBG>()} hexagons, {Scenes.Count<BulletScript>()} bullets, cooldown {(cooldown.imgFill.enabled ? $"fill {cooldown.imgFill.fillAmount:F2}" : "over")}, fire button enabled: {cooldown.btn.enabled}");
}
Console.WriteLine("Stickman layers: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<FileSetup>().Select(f => f.GetComponentsInChildren<SpriteRenderer>()[0].sortingLayerName)));

public static class Scenes
{
    // Builds an object inactive, as the host does before it sets the fields and activates it.
    public static GameObject Make(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

    public static T Child<T>(Transform parent, string name, bool active = true) where T : Component
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.SetActive(active);
        return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
    }

    // Sets a field as the inspector does, a private one too.
    public static T Set<T>(this T target, string field, object value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    public static int Count<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>().Length;

    static AnimatorPopUpScript Popup(Transform parent, string name) => Child<AnimatorPopUpScript>(parent, name, false);

    static CreateObjectPooling Pool(Transform parent, string name, GameObject prefab)
    {
        var pool = Child<CreateObjectPooling>(parent, name);
        pool.prefab = prefab;
        return pool;
    }

    static void Common(Transform root, bool inGame)
    {
        var sound = Child<SoundAndMusicPower>(root, "Sound");
        sound.bgMusic = sound.gameObject.AddComponent<AudioSource>();
        sound.sound = sound.gameObject.AddComponent<AudioSource>();
        sound.clipBazooka = new AudioClip { name = "bazooka" };
        sound.clipTankShot = new AudioClip { name = "tank shot" };
        sound.clipGunmachine = new AudioClip { name = "machine gun" };
        sound.clipStar = new AudioClip { name = "star" };
        var coins = Child<CoinManager>(root, "Coins");
        coins.inGame = inGame;
        coins.coinHUD = Child<Transform>(root, "CoinHUD", false).gameObject;
        coins.notEnoughCoin = Popup(root, "NotEnoughCoin");
        Child<FBManagerEvent>(root, "FBManager");
    }

    public static void BuildMenu()
    {
        var menu = Make("Menu");
        var root = menu.transform;
        Common(root, false);
        Child<StartManager>(root, "Start").buttonsOptions = Child<Transform>(root, "ButtonsOptions").gameObject;
        var modes = Child<ModeManager>(root, "Modes");
        modes.MODENAMES = new[] { "Desert", "Night" };
        modes.PRICES = new[] { 0, 200 };
        modes.content = Child<Transform>(modes.transform, "Content");
        foreach (var name in modes.MODENAMES)
        {
            var button = Child<ProductCustom>(modes.content, name);
            button.image = button.gameObject.AddComponent<Image>();
            button.textName = Child<Text>(button.transform, "Name");
            button.textPrice = Child<Text>(button.transform, "Price");
        }
        Child<WatchVideoUnityADS>(root, "WatchVideo").panelWatch = Popup(root, "PanelWatch");
        var canvas = Child<RectTransform>(root, "Canvas");
        var menuButtons = Child<Transform>(root, "MenuButtons").gameObject;
        SelectList(root, canvas, menuButtons, "UI/SelectVehicle", true, new[] { "Jeep", "Tank", "Truck" });
        SelectList(root, canvas, menuButtons, "UI/SelectLevel", false, new[] { "Level1", "Level2", "Level3" });
        var request = Prefab("RequestBuy");
        request.AddComponent<RectTransform>();
        Child<RequestBuyYes>(request.transform, "Yes").popup = request.AddComponent<AnimatorPopUpScript>();
        Resources.Register("UI/RequestBuy", request);
        menu.SetActive(true);
    }

    // A list of items to select and buy, priced 0, 100, 200, in a popup loaded from path.
    static void SelectList(Transform root, RectTransform canvas, GameObject menuButtons, string path, bool isVehicle, string[] names)
    {
        var select = Child<SelectVehicle>(root, path);
        select.Set("rectButtonMenu", menuButtons).Set("rectStore", Child<Transform>(root, "Store", false).gameObject)
            .Set("btnBuy", Child<Transform>(root, "Buy", false).gameObject).Set("rectCanvas", canvas).Set("path", path);
        var popup = Prefab(path);
        popup.AddComponent<RectTransform>();
        popup.AddComponent<AnimatorPopUpScript>();
        var list = Child<SelectVehicleInterface>(popup.transform, "List").Set("isVehicle", isVehicle).Set("selectVehicle", select).Set("idSelect", path);
        list.listVehicles = new List<ItemVehicle>();
        list.selectVehicleConfigs = new List<SelectVehicleConfig>();
        list.listStatus = new List<StatusOnOff>();
        for (int i = 0; i < names.Length; i++)
        {
            list.listVehicles.Add(Child<ItemVehicle>(list.transform, names[i], false));
            list.selectVehicleConfigs.Add(new SelectVehicleConfig { nameVehicle = names[i], price = i * 100 });
            var status = Child<StatusOnOff>(list.transform, "Status" + i);
            status.On = Child<Transform>(status.transform, "On").gameObject;
            status.Off = Child<Transform>(status.transform, "Off").gameObject;
            list.listStatus.Add(status);
        }
        Resources.Register(path, popup);
    }

    public static void BuildLevel()
    {
        var level = Make("Level");
        var root = level.transform;
        var cam = Child<Camera>(root, "Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var trigger = Child<TriggerCamera>(cam.transform, "Trigger");
        trigger.tag = "TRIGGERCAMERA";
        trigger.proCam = cam.gameObject.AddComponent<ProCamera2D>();
        trigger.collTrigger = trigger.gameObject.AddComponent<BoxCollider2D>();
        trigger.updateSizeCam = true;
        var spawn = Child<Transform>(cam.transform, "SpawnA");
        trigger.transSpawn = new[] { spawn, Child<Transform>(cam.transform, "SpawnB") };
        Common(root, true);
        var game = Child<GameControl>(root, "GameControl");
        game.triggerCamera = trigger;
        game.buttonsUI = Child<Transform>(root, "ButtonsUI").gameObject;
        game.buttonsControl = Child<Transform>(root, "ButtonsControl").gameObject;
        var fire = Child<SimpleButton>(game.buttonsControl.transform, "Fire");
        fire.ButtonName = "Jump2";
        var cooldown = fire.gameObject.AddComponent<CooldownButton>();
        cooldown.btn = fire;
        cooldown.timeCD = 2;
        cooldown.imgFill = Child<Image>(fire.transform, "Fill");
        cooldown.imgFill.enabled = false;

        var hit = Prefab("Hit");
        hit.AddComponent<ParticleSystem>().duration = 0.5f;
        hit.AddComponent<HitControl>();
        var hits = Pool(root, "Hits", hit);
        var bullet = Prefab("Bullet");
        bullet.AddComponent<BulletScript>().Set("rg2d", bullet.AddComponent<Rigidbody2D>());
        var car = Prefab("Jeep");
        var body = car.AddComponent<Rigidbody2D>();
        car.AddComponent<WheelJointCarMovement>();
        car.AddComponent<DustCarManager>().Set("timeDelay", 0.5f).dustCar = Pool(root, "Dust", hit);
        var guns = car.AddComponent<GunMachineControl>();
        guns.gunsScript = new GunScript[2];
        for (int i = 0; i < 2; i++)
        {
            var gun = guns.gunsScript[i] = Child<GunScript>(car.transform, "Gun" + i);
            gun.bullet = bullet;
            gun.rg2d = body;
            gun.powerShootIntro = 50;
            gun.effectHit = hits;
            gun.sprRenderer = gun.gameObject.AddComponent<SpriteRenderer>();
            gun.start = Child<Transform>(gun.transform, "Start");
            gun.start.position = new Vector3(0, i, 0);
            gun.target = Child<Transform>(gun.transform, "Target");
            gun.target.position = new Vector3(1, i, 0);
        }
        var tank = Prefab("Tank");
        var bazooka = tank.AddComponent<BazookaScript>();
        bazooka.rg2d = tank.AddComponent<Rigidbody2D>();
        tank.AddComponent<WheelJointCarMovement>();
        bazooka.bullet = bullet;
        bazooka.powerShootIntro = 200;
        bazooka.exploBazooka = hits;
        bazooka.start = Child<Transform>(tank.transform, "Start");
        bazooka.target = Child<Transform>(tank.transform, "Target");
        bazooka.target.position = new Vector3(2, 1, 0);
        bazooka.Set("parS", Child<ParticleSystem>(tank.transform, "Muzzle"));

        var vehicles = Child<VehiclesManager>(root, "Vehicles");
        vehicles.vehicles = new[] { car, tank };
        vehicles.triggerCamera = trigger;
        var shop = Child<ShopVehiclesManager>(root, "Shop");
        shop.shopUI = Popup(root, "ShopUI");
        shop.gameControl = game;
        shop.vehiclesManager = vehicles;
        shop.NAMES = new[] { "Jeep", "Tank" };
        shop._PRICES = new[] { 0, 300 };
        shop.content = Child<Transform>(root, "ShopContent").gameObject;
        foreach (var name in shop.NAMES)
        {
            var button = Child<ProductScript>(shop.content.transform, name);
            button.textName = Child<Text>(button.transform, "Name");
            button.textPrice = Child<Text>(button.transform, "Price");
            button.lockIcon = Child<Transform>(button.transform, "Lock").gameObject;
            button.currentIcon = Child<Transform>(button.transform, "Current").gameObject;
        }

        var stickman = Prefab("Stickman");
        stickman.AddComponent<FileSetup>();
        Child<SpriteRenderer>(stickman.transform, "Head");
        Child<SpriteRenderer>(stickman.transform, "Body");
        var spawner = Child<SpawnStickman_EndlessMode>(root, "SpawnStickman");
        spawner.stickmanPrefs = Enumerable.Repeat(stickman, 7).ToArray();
        var map = Child<AutoCreateMapEndless>(root, "Map");
        map.transCamera = cam.transform;
        map.Parts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var part = Child<MapPartEndless>(root, "Part" + i, false);
            part.spawnStickman = spawner;
            part.spawnPoints = Enumerable.Range(0, 7).Select(k => Child<Transform>(part.transform, "Point" + k)).ToArray();
            for (int k = 0; k < 7; k++) part.spawnPoints[k].position = new Vector3(10 * k, 0, 0);
            map.Parts[i] = part.gameObject;
        }

        var hexagon = Prefab("Hexagon");
        var tile = hexagon.AddComponent<HexagonBG>();
        tile.move = true;
        tile.moveSpeed = 0.5f;
        Child<SpriteRenderer>(hexagon.transform, "Tile");
        var background = Child<CreateBackground>(root, "Background");
        background.transSpawn = spawn;
        background.transfromCamera = cam.transform;
        background.hexagon = Pool(root, "Hexagons", hexagon);
        var far = Child<BackgroundAutoMove>(root, "FarBackground");
        far.Set("bgA", Child<Transform>(far.transform, "A")).Set("bgB", Child<Transform>(far.transform, "B"));
        far.smootherA = 0.1f;
        far.smootherB = 0.05f;
        level.SetActive(true);
    }
}
