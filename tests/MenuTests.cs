/*
 * Drives the Splash, MainMenu and Vehicle Selection scenes through the Play helper and checks
 * their timing, scene changes, printed ad and store lines, and object positions. Each test starts
 * with Play.Load, advances time only through Play.Run, and reads console text through Play.Output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashAsksForAdsAndLoadsTheMainMenuAfterThreeAndAHalfSeconds()
    {
        Play.Load("Splash");
        // The first 3.4 seconds print nothing and keep Splash active, so both ad requests and the
        // menu load happen together within the next 0.2 seconds, near 3.5.
        Assert.Equal("", Play.Output(() => Play.Run(3.4f)));
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Assert.Equal("Ad: interstitial\nAd: banner at bottom\n", Play.Output(() => Play.Run(0.2f)));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuButtonsAskForAdsAndPlayOpensVehicleSelection()
    {
        Play.Load("MainMenu");
        Play.Run(0.1f);
        var menu = Play.Find<MainMenu>();
        Assert.Contains("/developer?id=ZalroZa", Play.Output(menu.MoreApps));
        Assert.Equal("Ad: interstitial\nAd: video\nAd: banner at top right\nOpen https://play.google.com/store/apps/details?id=com.gps.hillclimbracing3d\n",
            Play.Output(menu.RateUs));
        // A near-zero time scale lets the test see that Play puts it back to 1.
        Time.timeScale = 0.001f;
        Assert.Equal("Ad: interstitial\nAd: banner at top right\n", Play.Output(menu.Play));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Vehicle Selection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSelectSlidesTheHeadersThenEachLevelButtonToTheOrigin()
    {
        Play.Load("Vehicle Selection");
        var animation = Play.Find<AnimationController>();
        var headers = animation.animatedObjects;
        var buttons = animation.levels_Holder.transform;
        Play.Run(0.5f);
        // At 0.5 seconds the first header still waits 800 units up. By 0.85 seconds it is at the
        // origin and the second is still waiting.
        Assert.Equal(new Vector3(0, 800, 0), headers[0].transform.position);
        Play.Run(0.35f);
        Assert.Equal(new Vector3(), headers[0].transform.position);
        Assert.Equal(new Vector3(0, 800, 0), headers[1].transform.position);
        Play.Run(0.45f);
        Assert.Equal(new Vector3(), headers[1].transform.position);
        // By 1.3 seconds the buttons start 2000 units right. The first lands by 2.0 seconds,
        // before the third.
        Assert.Equal(new Vector3(2000, 0, 0), buttons.GetChild(0).position);
        Play.Run(0.7f);
        Assert.Equal(new Vector3(), buttons.GetChild(0).position);
        Assert.Equal(new Vector3(2000, 0, 0), buttons.GetChild(2).position);
        Play.Run(6);
        Assert.Equal(new Vector3(), buttons.GetChild(buttons.childCount - 1).position);
    }

    [Fact]
    public void ShowroomPressReleasesTheThreeCars()
    {
        Play.Load("Vehicle Selection");
        var showroom = Play.Find<ISKinematic>();
        showroom.Press();
        // Press must clear isKinematic on all three cars.
        Assert.All(new[] { showroom.car1, showroom.car2, showroom.car3 }, car => Assert.False(car.GetComponent<Rigidbody>().isKinematic));
    }
}
