/*
 * Backs the main menu's buttons: each handler calls the shared AdsManager.Instance ad methods,
 * resets Time.timeScale to 1, then either loads the vehicle selection scene or opens a store page
 * through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        //showing ads
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowBannerAtTopRight();
        // Time scale goes back to normal before loading, since a scale of zero carried into the
        // next scene would stop physics and time-based updates there.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Vehicle Selection");
    }

    public void MoreApps()
    {
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowUnityAdd();
        AdsManager.Instance.ShowBannerAtTopRight();


        Time.timeScale = 1f;
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ZalroZa");
    }

    public void RateUs()
    {
        //Showing ads
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowUnityAdd();
        AdsManager.Instance.ShowBannerAtTopRight();


        Time.timeScale = 1f;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.gps.hillclimbracing3d");
    }
}
