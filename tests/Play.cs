using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: the example's scenes, fresh saved values, frames.</summary>
static class Play
{
    static Play() => Scenes.Add();

    public static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        SceneManager.LoadScene(scene);
    }

    // The gameplay scene for this level, vehicle and story flag ("Snow", "Desert" or none), one frame run.
    public static GamePlayUIController Level(int level, int vehicle = 1, string story = null)
    {
        Load("Splash");
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Vehicle", vehicle);
        if (story != null) PlayerPrefs.SetInt(story, 1);
        SceneManager.LoadScene("GamePlay");
        Engine.Step(0.02f);
        return Find<GamePlayUIController>();
    }

    // The car drives through the active checkpoint; the checkpoint is returned.
    public static GameObject Checkpoint()
    {
        var checkPoint = GameObject.FindGameObjectWithTag("CheckPoint");
        Find<SpeedDetector>().gameObject.SendMessage("OnTriggerEnter", checkPoint.GetComponent<Collider>());
        return checkPoint;
    }

    public static void Hurdle() => Find<SpeedDetector>().gameObject.SendMessage("OnCollisionEnter",
        new Collision { collider = GameObject.FindGameObjectWithTag("Hurdle").GetComponent<Collider>() });

    // Every checkpoint of the level at a speed above any floor, then the half second to completion.
    public static void Finish(int level)
    {
        Find<RCC_CarControllerV3>().speed = 200;
        for (int i = 0; i < level; i++) Checkpoint();
        Run(0.6f);
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static void Run(float seconds, float frame = 0.02f)
    {
        for (float t = 0; t < seconds; t += frame) Engine.Step(frame);
    }

    // What the action printed: the ad and store-address lines.
    public static string Output(Action action)
    {
        var was = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { action(); }
        finally { Console.SetOut(was); }
        return text.ToString();
    }
}
