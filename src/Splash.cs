using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds Wait by its name, so renaming Wait stops the scene change.
        Invoke("Wait", 3.5f);
    }

    void Wait()
    {
        // Showing ads banners and addd
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowBannerAtBottom();
        Time.timeScale=1f;
        // loading next Scene
        SceneManager.LoadScene("MainMenu");
    }

}
