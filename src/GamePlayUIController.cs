/*
 * Runs the level timer and the end-of-level screens. Awake reads the level number, and Start finds
 * the speed detector, the animation controller and the camera's audio source, then sets the time
 * limit through SetLevelValues. While not paused, each frame shows the detector's count over the
 * level number and counts the timer down. At zero the timer nearly freezes time and shows the
 * failure screen. GameOverController then checks for completion, saves earnings and unlocks the
 * next level. The button handlers change the time scale, audio volume and isPause, which gates
 * both the countdown and the completion check.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;


public class GamePlayUIController : MonoBehaviour
{

    public GameObject pause_Menu;
    public GameObject loading;
    public GameObject gameOverPanel;


    public Text timeText;
    public Text hits;
    public Text lowSpeed;
    public GameObject reward;
    public GameObject deduct;
    public GameObject controls;
    public GameObject[] gameOverObjects;
    public string[] message;
    [HideInInspector] public bool isGameCompleted;
    TimeSpan remainingTime;
    public int earning;

    bool isPause;
    bool isTimeUp;

    int level_Num;

    /// <summary>
    /// Seconds left in the level. It drops by scaled frame time, so at a time scale of 0.001 it
    /// moves a thousand times slower.
    /// </summary>
    float mytime;

    GamePlayAnimationsController animationObj;

    SpeedDetector speedDetectorObj;



    public AudioClip GC_effect;
    public AudioClip LF_effect;
    public AudioClip buttonClick;
    AudioSource source;

   

   
 
    void Awake()
    {
        level_Num = PlayerPrefs.GetInt("Level");
    }


    // Start is called before the first frame update
    void Start()
    {
        source = Camera.main.GetComponent<AudioSource>();
        speedDetectorObj = FindObjectOfType<SpeedDetector>();
        animationObj = FindObjectOfType<GamePlayAnimationsController>();
        Time.timeScale = 1;
        SetLevelValues();

    }

    // Update is called once per frame
    void Update()
    {
        if (!isPause)
        {
            hits.text = speedDetectorObj.count + "/" + level_Num;

            mytime -= Time.deltaTime;

            if (!isPause)
            {
                hits.text = speedDetectorObj.count + "/" + level_Num;


                remainingTime = TimeSpan.FromSeconds(mytime);
                // Minutes and seconds: 300 s shows "5:00" and 650 s shows "10:50".
                if(remainingTime> TimeSpan.FromSeconds(60))
                {
                    timeText.text = " " + remainingTime.ToString(@"m\:ss");
                }
                else
                {
                    // Under a minute, the default TimeSpan text is "hh:mm:ss" plus any fraction,
                    // and characters 6–7 are the seconds: 45.3 s gives "00:00:45.3000000", which
                    // shows as "45 Sec".
                    timeText.text = " " + remainingTime.ToString().Substring(6, 2) + " Sec";
                }


                // Below 20 s, the text turns red and starts a ping-pong scale tween to double
                // size.
                if (mytime < 20)
                {
                    timeText.GetComponent<Text>().color = Color.red;
                    iTween.ScaleTo(timeText.gameObject, iTween.Hash("x", 2, "y", 2, "looptype", iTween.LoopType.pingPong));

                }

                // isTimeUp keeps this branch to one run. _TimeUp sets the time scale to 1 for its
                // sound, and the next line then lowers it to 0.000001.
                if (mytime <= 0 && !isTimeUp)
                {
                    isTimeUp = true;
                    _TimeUp();
                    Time.timeScale = 0.000001f;
                    timeText.gameObject.SetActive(false);
                    gameOverPanel.SetActive(true);
                    gameOverObjects[1].SetActive(true);
                }
            }

            remainingTime = TimeSpan.FromSeconds(mytime);
            if (remainingTime > TimeSpan.FromSeconds(60))
            {
                timeText.text = " " + remainingTime.ToString(@"m\:ss");
            }
            else
            {
                timeText.text = " " + remainingTime.ToString().Substring(6, 2) + " Sec";
            }
        }


        // Called every frame, even while paused, because the method checks isPause itself.
        GameOverController();
    }



    // Speacial FX and Haptics
    void _ButtonClickEffect()
    {
        source.PlayOneShot(buttonClick, 1f);
    }


    void _LevelCompleteEffect()
    {
        AdsManager.Instance.ShowUnityAdd();
        Time.timeScale = 1f;
        source.PlayOneShot(GC_effect, 1f);
    }

    void _TimeUp()
    {
        AdsManager.Instance.ShowUnityAdd();
        Time.timeScale = 1f;
        source.PlayOneShot(LF_effect, 1f);
    }


    /// <summary>
    /// Resets the saved Earning to 0 and maps levels 1–20 to a limit in seconds; for example, level
    /// 7 gets 450. Any other level leaves mytime at 0, so the first unpaused frame counts it below
    /// zero and the time-up branch fires.
    /// </summary>
    void SetLevelValues()
    {
        PlayerPrefs.SetInt("Earning", 0);
        switch (level_Num)
        {
            case 1:
                mytime = 300;
             
                break;
            case 2:
              
                mytime = 350;
               
                break;
            case 3:
              
                mytime = 350;
               
                break;

            case 4:
               
                mytime = 400;
               
                break;
            case 5:
              
                mytime = 400;
               
                break;
            case 6:
                
                mytime = 400;
                
                break;

            case 7:
                
                mytime = 450;
               
                break;
            case 8:
               
                mytime = 450;
                
                break;
            case 9:
                
                mytime = 450;
                
                break;
            case 10:
               
                mytime = 450;
               
                break;
            case 11:
               
                mytime = 500;
               
                break;
            case 12:
              
                mytime = 550;
               
                break;

            case 13:
              
                mytime = 600;
               
                break;
            case 14:
              
                mytime = 650;
               
                break;
            case 15:
               
                mytime = 700;
               
                break;
            case 16:
              
                mytime = 700;
              
                break;

            case 17:
              
                mytime = 750;
               
                break;
            case 18:
               
                mytime = 800;
               
                break;
            case 19:
               
                mytime = 850;
                
                break;
            case 20:
                mytime = 900;
                
                break;
        }
    }

    /// <summary>
    /// Setting isPause stops the countdown and the completion check until ResumeFunction clears it.
    /// </summary>
    public void PauseFunction()
    {
        _ButtonClickEffect();
        AdsManager.Instance.ShowUnityAdd();
         Time.timeScale = 0.001f;
        AudioListener.volume = 0;
             isPause = true;
        pause_Menu.SetActive(true);
    }

    public void Restart()
    {
        _ButtonClickEffect();

       AudioListener.volume = 1;
        AdsManager.Instance.ShowInterstitial();
                    Time.timeScale = 1f;
        loading.SetActive(true);
        // Reloading the active scene runs Awake and Start again, so the level, timer and earnings
        // start fresh.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);

    }

    public void RestartGO()
    {
        _ButtonClickEffect();
       
        AudioListener.volume = 1;
        AdsManager.Instance.ShowInterstitial();
                    Time.timeScale = 1f;
        loading.SetActive(true);
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }

    public void MenuFunction()
    {
        AdsManager.Instance.ShowInterstitial();
        Time.timeScale = 1f;
        _ButtonClickEffect();
        loading.SetActive(true);

        SceneManager.LoadSceneAsync("MainMenu");
        AdsManager.Instance.ShowInterstitial();
     
                 
      
    }

    public void ResumeFunction()
    {
        _ButtonClickEffect();
        AudioListener.volume = 1;
        Time.timeScale = 1f;
        pause_Menu.SetActive(false);
        isPause = false;
    }

    /// <summary>
    /// Checks each unpaused frame for the end of the level. On completion it plays the complete
    /// effect, which sets the time scale to 1, before lowering it to 0.001. It then shows the
    /// completion screen and clears isGameCompleted, so the rewards run once.
    /// </summary>
    void GameOverController()
    {
        if (!isPause)
        {
            /////////// Gameover if player fails  //////////
            if (mytime <= 0)
            { 
                // Holds the timer at zero after time-up; the failure screen itself is shown in
                // Update.
                mytime = 0;
            /////////  Gameover if player completes ///////////
            }
            else if (isGameCompleted == true)
            {
               
                _LevelCompleteEffect();

                // The first child of the completion object is shown only below level 20, the
                // highest level SetLevelValues has a limit for.
                if (level_Num < 20)
                {
                    gameOverObjects[0].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    gameOverObjects[0].transform.GetChild(0).gameObject.SetActive(false);
                }

                controls.SetActive(false);
                Time.timeScale = 0.001f;
                PlayerPrefs.SetInt("Earning", earning);
                // Adds this level's earning to the saved total: a total of 120 plus 30 earned
                // becomes 150.
                int totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
                PlayerPrefs.SetInt("TotalEarning", totalEarning);


                // Snow Story
                if (PlayerPrefs.GetInt("Snow", 0) == 1)
                {
                    // Unlocks the next level only when the current level is the highest unlocked
                    // one: both at 4 moves UnlockedLevel to 5, while replaying level 2 changes
                    // nothing. The Desert branch applies the same rule to its own key.
                    if (PlayerPrefs.GetInt("UnlockedLevel") == (PlayerPrefs.GetInt("Level")))
                    {
                        PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                    }
                }
                
                //desert story
                else
                {
                    if (PlayerPrefs.GetInt("Desert", 0) == 1)
                    {
                        if (PlayerPrefs.GetInt("DesertUnlockedLevel") == (PlayerPrefs.GetInt("Level")))
                        {
                            PlayerPrefs.SetInt("DesertUnlockedLevel", PlayerPrefs.GetInt("DesertUnlockedLevel") + 1);
                        }
                    }
                }

                gameOverPanel.SetActive(true);
                gameOverObjects[0].SetActive(true);
                isGameCompleted = false;
                 
            }


        }
    }

    public void Next()
    {
        AdsManager.Instance.ShowInterstitial();
        Time.timeScale = 1f;
        _ButtonClickEffect();
        loading.SetActive(true);
        // Raises the saved level before reloading, so Awake in the reloaded scene reads the next
        // level number.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }
}
