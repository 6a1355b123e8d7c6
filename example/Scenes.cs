using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, made in code in place of Unity's scene files: the objects, tags, fields and
/// children that the scripts expect. The example and the tests both load them.
/// </summary>
public static class Scenes
{
    const int Levels = 20;

    public static void Add()
    {
        SceneManager.AddScene("Splash", () => Make("Splash").AddComponent<Splash>());
        SceneManager.AddScene("MainMenu", () => Make("MainMenu").AddComponent<MainMenu>());
        SceneManager.AddScene("Vehicle Selection", VehicleSelection);
        SceneManager.AddScene("GamePlay", GamePlay);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    static void VehicleSelection()
    {
        var animation = Make("Levels UI").AddComponent<AnimationController>();
        animation.animatedObjects = new[] { Make("Title", y: 800), Make("Mode", y: 800) };
        animation.animatedheaders = new GameObject[0];
        animation.levels_Holder = Make("Levels");
        for (int i = 0; i < Levels; i++) Make("Level " + (i + 1), animation.levels_Holder, x: 2000);

        var showroom = Make("Showroom").AddComponent<ISKinematic>();
        var cars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cars[i] = Make("Car " + (i + 1));
            cars[i].AddComponent<Rigidbody>().isKinematic = true;
        }
        showroom.car1 = cars[0];
        showroom.car2 = cars[1];
        showroom.car3 = cars[2];
    }

    static void GamePlay()
    {
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<RCC_Camera>();

        var manager = Make("GamePlayManager").AddComponent<GamePlayManager>();
        manager.spawn_Points_Holder = Make("Spawn Points");
        manager.parking_Points_Holder = Make("Parking Points");
        var checkPoints = Make("CheckPoints", tag: "Parking");
        for (int i = 0; i < Levels; i++)
        {
            Make("Spawn " + (i + 1), manager.spawn_Points_Holder, x: 100 * i).transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, i));
            Make("Parking " + (i + 1), manager.parking_Points_Holder, x: 100 * i, y: 50);
            var checkPoint = Make("CheckPoint " + (i + 1), Make("Group " + (i + 1), checkPoints), x: 50 * i + 50, y: 500, tag: "CheckPoint");
            checkPoint.AddComponent<Collider>();
        }
        manager.vehicleList = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            var vehicle = Make("Vehicle " + (i + 1), active: false);
            vehicle.AddComponent<Rigidbody>();
            vehicle.AddComponent<RCC_CarControllerV3>();
            vehicle.AddComponent<SpeedDetector>();
            vehicle.AddComponent<HurdleDetectorScript>();
            Make("Body", vehicle);
            manager.vehicleList[i] = vehicle.transform;
        }
        Make("Hurdle", tag: "Hurdle").AddComponent<Collider>();
        Make("Arrow").AddComponent<TargetFollowScript>();

        var canvas = Make("Canvas");
        var ui = canvas.AddComponent<GamePlayUIController>();
        var time = Make("Time", canvas, x: -400);
        var pause = Make("Pause Button", canvas, x: 400);
        ui.timeText = time.AddComponent<Text>();
        ui.hits = Make("Hits", canvas, y: 300).AddComponent<Text>();
        ui.lowSpeed = Make("Low Speed", canvas, x: -5000).AddComponent<Text>();
        ui.pause_Menu = Make("Pause Menu", canvas, x: -1500, active: false);
        ui.loading = Make("Loading", canvas, active: false);
        ui.gameOverPanel = Make("Game Over", canvas, active: false);
        ui.reward = Make("Reward", canvas, active: false);
        ui.deduct = Make("Deduct", canvas, active: false);
        ui.controls = Make("Controls", canvas);
        var complete = Make("Level Complete", ui.gameOverPanel, active: false);
        Make("Next", complete);
        ui.gameOverObjects = new[] { complete, Make("Time Up", ui.gameOverPanel, active: false) };
        ui.message = new string[0];
        ui.GC_effect = new AudioClip { name = "Level complete" };
        ui.LF_effect = new AudioClip { name = "Level failed" };
        ui.buttonClick = new AudioClip { name = "Click" };

        var animations = canvas.AddComponent<GamePlayAnimationsController>();
        animations.hits = ui.hits.gameObject;
        animations.leftElements = new[] { time };
        animations.rightElements = new[] { pause };
        animations.animatedObjects = new[] { time, pause };
    }
}
