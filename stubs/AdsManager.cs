// Stand-in for the ad service, which is not rebuilt here: each call prints one line naming the ad it would show.
using System;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowInterstitial() => Console.WriteLine("Ad: interstitial");
    public void ShowUnityAdd() => Console.WriteLine("Ad: video");
    public void ShowBannerAtTopRight() => Console.WriteLine("Ad: banner at top right");
    public void ShowBannerAtBottom() => Console.WriteLine("Ad: banner at bottom");
}
