using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GamePlayTests
{
    [Fact]
    public void LevelSetUpPutsTheChosenCarAtTheLevelsSpawnPointWithTheFirstGroupOpen()
    {
        Play.Level(2, vehicle: 2);
        var manager = GamePlayManager.instance;
        var car = manager.vehicleList[1];
        var spawn = manager.spawn_Points_Holder.transform;
        Assert.True(car.gameObject.activeSelf);
        Assert.False(manager.vehicleList[0].gameObject.activeSelf);
        Assert.Equal(spawn.GetChild(1).position, car.position);
        Assert.Equal(spawn.GetChild(1).rotation, car.rotation);
        for (int i = 0; i < spawn.childCount; i++)
        {
            Assert.Equal(i == 1, spawn.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i == 1, manager.parking_Points_Holder.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i == 0, manager.checkPoints_Holder.transform.GetChild(i).gameObject.activeSelf);
        }
    }

    [Fact]
    public void HudSlidesIn()
    {
        Play.Level(1);
        var animations = Play.Find<GamePlayAnimationsController>();
        Play.Run(1.3f);
        Assert.All(new[] { animations.hits, animations.leftElements[0], animations.rightElements[0] },
            panel => Assert.Equal(new Vector3(), panel.transform.position));
    }

    [Fact]
    public void CountdownShowsHitsAndTimeAndTurnsRedUnderTwentySeconds()
    {
        var ui = Play.Level(1);
        Assert.Equal("0/1", ui.hits.text);
        Engine.Step(100);
        Assert.Equal(" 3:19", ui.timeText.text);
        Engine.Step(150);
        Assert.Equal(" 49 Sec", ui.timeText.text);
        Assert.NotEqual(Color.red, ui.timeText.color);
        Engine.Step(40);
        Assert.Equal(" 09 Sec", ui.timeText.text);
        Assert.Equal(Color.red, ui.timeText.color);
        Engine.Step(0.5f);
        Assert.Equal(1.5f, ui.timeText.transform.localScale.x, 2);
    }

    [Theory]
    [InlineData(2, " 5:49")]
    [InlineData(14, " 10:49")]
    public void LevelTimeComesFromTheLevelNumber(int level, string shown)
    {
        Assert.Equal(shown, Play.Level(level).timeText.text);
    }

    [Fact]
    public void LevelOutsideOneToTwentyTimesOutOnItsFirstFrame()
    {
        Assert.True(Play.Level(21).gameOverObjects[1].activeSelf);
    }

    [Fact]
    public void TimeUpShowsItsScreenOnceWithAVideoAdAndTheFailSound()
    {
        var ui = Play.Level(1);
        Assert.Equal("Ad: video\n", Play.Output(() => Engine.Step(300)));
        Assert.True(ui.gameOverPanel.activeSelf && ui.gameOverObjects[1].activeSelf);
        Assert.False(ui.timeText.gameObject.activeSelf);
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.Same(ui.LF_effect, Camera.main.GetComponent<AudioSource>().clip);
        ui.gameOverObjects[1].SetActive(false);
        Assert.Equal("", Play.Output(() => Play.Run(1)));
        Assert.False(ui.gameOverObjects[1].activeSelf);
    }

    [Fact]
    public void CheckpointsRewardOpenTheNextGroupAndTheLastCompletesTheLevel()
    {
        var ui = Play.Level(2);
        var groups = GamePlayManager.instance.checkPoints_Holder.transform;
        var first = Play.Checkpoint();
        Assert.True(ui.reward.activeSelf);
        Assert.Equal(50, ui.earning);
        Assert.Equal(1, Play.Find<SpeedDetector>().count);
        Assert.True(groups.GetChild(1).gameObject.activeSelf);
        Assert.False(first.activeSelf);
        Play.Run(1.6f);
        Assert.False(ui.reward.activeSelf);

        var last = Play.Checkpoint();
        Assert.True(last.activeSelf);
        Assert.False(Camera.main.GetComponent<RCC_Camera>().enabled);
        Assert.False(Play.Find<HurdleDetectorScript>().enabled);
        Assert.False(Play.Find<Rigidbody>().isKinematic);
        Play.Run(0.6f);
        Assert.True(Play.Find<Rigidbody>().isKinematic);
        Assert.True(ui.gameOverObjects[0].activeSelf);
    }

    [Fact]
    public void SlowSnowCheckpointSlidesTheLowSpeedWarningInAndOut()
    {
        var ui = Play.Level(1, 1, "Snow");
        Play.Find<RCC_CarControllerV3>().speed = 50;
        Play.Checkpoint();
        Play.Run(1.1f);
        Assert.Equal(new Vector3(), ui.lowSpeed.transform.position);
        Assert.Equal(0, ui.earning);
        Play.Run(3);
        Assert.Equal(new Vector3(-5000, 0, 0), ui.lowSpeed.transform.position);
    }

    [Theory]
    [InlineData(1, 70)]
    [InlineData(2, 80)]
    [InlineData(3, 100)]
    public void SnowCheckpointCountsOnlyAboveTheVehiclesSpeedFloor(int vehicle, float floor)
    {
        var ui = Play.Level(2, vehicle, "Snow");
        var car = Play.Find<RCC_CarControllerV3>();
        car.speed = floor;
        Play.Checkpoint();
        Assert.Equal(0, ui.earning);
        car.speed = floor + 1;
        Play.Checkpoint();
        Assert.Equal(50, ui.earning);
    }

    [Fact]
    public void SnowCheckpointNeverCountsForAnUnknownVehicle()
    {
        var ui = Play.Level(1, 1, "Snow");
        PlayerPrefs.SetInt("Vehicle", 4);
        Play.Find<SpeedDetector>().gameObject.SetActive(false);
        var car = new GameObject("Vehicle 4");
        car.AddComponent<RCC_CarControllerV3>().speed = 500;
        car.AddComponent<SpeedDetector>();
        Engine.Step(0.02f);
        Play.Checkpoint();
        Assert.Equal(0, ui.earning);
    }

    [Fact]
    public void HurdleCostsTenButIsSkippedBelowTen()
    {
        var ui = Play.Level(2);
        Play.Checkpoint();
        Play.Hurdle();
        Assert.Equal(40, ui.earning);
        Assert.True(ui.deduct.activeSelf);
        Play.Run(1.6f);
        Assert.False(ui.deduct.activeSelf);
        ui.earning = 9;
        Play.Hurdle();
        Assert.Equal(9, ui.earning);
        Assert.False(ui.deduct.activeSelf);
    }

    [Fact]
    public void LevelCompleteShowsItsScreenSavesEarningsAndUnlocksTheNextLevel()
    {
        var ui = Play.Level(2, story: "Desert");
        PlayerPrefs.SetInt("DesertUnlockedLevel", 2);
        PlayerPrefs.SetInt("TotalEarning", 100);
        Assert.Contains("Ad: video", Play.Output(() => Play.Finish(2)));
        Assert.True(ui.gameOverObjects[0].activeSelf && ui.gameOverObjects[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(ui.controls.activeSelf);
        Assert.Same(ui.GC_effect, Camera.main.GetComponent<AudioSource>().clip);
        Assert.Equal(100, PlayerPrefs.GetInt("Earning"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(3, PlayerPrefs.GetInt("DesertUnlockedLevel"));
    }

    [Theory]
    [InlineData("Snow", 1, 2, 1)]
    [InlineData("Desert", 3, 3, 3)]
    [InlineData(null, 1, 1, 1)]
    public void UnlockRisesOnlyFromTheHighestLevelOfTheStoryPlayed(string story, int unlocked, int snowAfter, int desertAfter)
    {
        Play.Level(1, 1, story);
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        PlayerPrefs.SetInt("DesertUnlockedLevel", unlocked);
        Play.Finish(1);
        Assert.Equal(snowAfter, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(desertAfter, PlayerPrefs.GetInt("DesertUnlockedLevel"));
    }

    [Fact]
    public void LastLevelHidesTheNextButton()
    {
        var ui = Play.Level(20);
        Play.Finish(20);
        Assert.True(ui.gameOverObjects[0].activeSelf);
        Assert.False(ui.gameOverObjects[0].transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void PauseStopsTheCountdownAndResumeGoesOn()
    {
        var ui = Play.Level(1);
        ui.PauseFunction();
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(ui.pause_Menu.activeSelf);
        string shown = ui.timeText.text;
        Engine.Step(1000);
        Assert.Equal(shown, ui.timeText.text);
        ui.ResumeFunction();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(ui.pause_Menu.activeSelf);
        Engine.Step(60);
        Assert.Equal(" 3:59", ui.timeText.text);
    }

    [Fact]
    public void PauseAnimationsSwapTheHudForThePauseMenuAndBack()
    {
        var ui = Play.Level(1);
        var animations = Play.Find<GamePlayAnimationsController>();
        Play.Run(1.3f);
        animations.Pauseanimations();
        Play.Run(0.6f);
        Assert.Equal(new Vector3(0, 300, 0), animations.hits.transform.position);
        Assert.Equal(new Vector3(-400, 0, 0), animations.leftElements[0].transform.position);
        Assert.Equal(new Vector3(400, 0, 0), animations.rightElements[0].transform.position);
        Assert.Equal(new Vector3(), ui.pause_Menu.transform.position);
        Assert.Equal(1, Time.timeScale);
        Play.Run(0.2f);
        Assert.Equal(0.001f, Time.timeScale);

        animations.Resumeanimations();
        Assert.Equal(1, Time.timeScale);
        Play.Run(0.6f);
        Assert.Equal(new Vector3(-1500, 0, 0), ui.pause_Menu.transform.position);
        Assert.All(animations.animatedObjects, panel => Assert.Equal(new Vector3(), panel.transform.position));

        // Resumed before the slow-down is due: it is called off.
        ui.PauseFunction();
        animations.Pauseanimations();
        Play.Run(1);
        ui.ResumeFunction();
        animations.Resumeanimations();
        Play.Run(1);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("Restart", "GamePlay", 2)]
    [InlineData("RestartGO", "GamePlay", 2)]
    [InlineData("MenuFunction", "MainMenu", 2)]
    [InlineData("Next", "GamePlay", 3)]
    public void EndButtonsShowLoadingAskForAnAdAndLoadTheirScene(string button, string scene, int level)
    {
        var ui = Play.Level(2);
        Assert.Contains("Ad: interstitial", Play.Output(() => typeof(GamePlayUIController).GetMethod(button).Invoke(ui, null)));
        Assert.True(ui.loading.activeSelf);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.NotSame(ui, Play.Find<GamePlayUIController>());
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void ArrowFacesTheActiveCheckpoint()
    {
        Play.Level(2);
        var arrow = Play.Find<TargetFollowScript>().transform;
        Play.Checkpoint();
        Engine.Step(0.02f);
        var target = GameObject.FindGameObjectWithTag("CheckPoint").transform;
        var toTarget = target.position - arrow.position;
        var forward = arrow.forward;
        float length = MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
        Assert.Equal(toTarget.x / length, forward.x, 4);
        Assert.Equal(toTarget.y / length, forward.y, 4);
        Assert.Equal(toTarget.z / length, forward.z, 4);
    }
}
