// The example host: does the host's part of Unity (scenes, frames, taps, physics messages) and
// prints what a player would see. Usage: dotnet run --project example -- LEVEL VEHICLE
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

int level = args.Length > 0 ? int.Parse(args[0]) : 1;
int vehicle = args.Length > 1 ? int.Parse(args[1]) : 1;
Scenes.Add();

SceneManager.LoadScene("Splash");
while (SceneManager.GetActiveScene().name == "Splash") Engine.Step(0.1f);
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", Play pressed");
Object.FindObjectOfType<MainMenu>().Play();
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
Run(8);
var levels = Object.FindObjectOfType<AnimationController>().levels_Holder.transform;
Console.WriteLine("Level buttons slid in: " + Enumerable.Range(0, levels.childCount).Count(i => levels.GetChild(i).position.Equals(new Vector3()))
    + " of " + levels.childCount);

// The vehicle and level choice is not in these scripts: store what it would, as a desert-story
// level that is the highest unlocked, and load the level.
PlayerPrefs.SetInt("Vehicle", vehicle);
PlayerPrefs.SetInt("Level", level);
PlayerPrefs.SetInt("Desert", 1);
PlayerPrefs.SetInt("DesertUnlockedLevel", level);
SceneManager.LoadScene("GamePlay");
Run(2);
Show("Level " + level + " started");

var car = Object.FindObjectOfType<SpeedDetector>().gameObject;
var hurdle = GameObject.FindGameObjectWithTag("Hurdle").GetComponent<Collider>();
for (int i = 1; i <= level; i++)
{
    car.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("CheckPoint").GetComponent<Collider>());
    Show("Checkpoint " + i);
    if (i == 1)
    {
        car.SendMessage("OnCollisionEnter", new Collision { collider = hurdle });
        Show("Hurdle hit");
    }
    Run(2);
}
Show("After " + level + " checkpoints");

static void Run(float seconds)
{
    for (float t = 0; t < seconds; t += 0.05f) Engine.Step(0.05f);
}

static void Show(string step)
{
    var ui = Object.FindObjectOfType<GamePlayUIController>();
    var screens = new[] { ui.reward, ui.deduct, ui.controls, ui.gameOverObjects[0], ui.gameOverObjects[0].transform.GetChild(0).gameObject, ui.gameOverObjects[1] };
    Console.WriteLine($"{step}: time{ui.timeText.text}, hits {ui.hits.text}, earning {ui.earning}, showing: "
        + string.Join(", ", screens.Where(o => o.activeInHierarchy).Select(o => o.name))
        + $"; saved TotalEarning {PlayerPrefs.GetInt("TotalEarning")}, DesertUnlockedLevel {PlayerPrefs.GetInt("DesertUnlockedLevel")}");
}
