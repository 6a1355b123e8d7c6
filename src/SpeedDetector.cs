/*
 * Counts checkpoint triggers hit by this vehicle and ends the level once the count reaches the
 * level number read from PlayerPrefs. When the "Snow" pref is 1, a checkpoint counts only if the
 * car's speed is above a limit set by the stored vehicle number (70, 80 or 100 for vehicles 1 to
 * 3); otherwise a low-speed panel slides in and later slides back out. Each counted checkpoint
 * shows the reward panel for 1.5 seconds and adds 50 to earnings. It then either passes the new
 * count to the game manager or, on the last checkpoint, turns off camera and hurdle handling and
 * marks the game complete half a second later.
 */
using UnityEngine;
using System.Collections;
public class SpeedDetector : MonoBehaviour
{
    GamePlayUIController uiManagerObj;
    GamePlayManager gamePlayManagerObj;
    [HideInInspector]
    public int count;

    int levelNum,vehicleNum;
    private void Awake()
    {
        // The level number doubles as the checkpoint target; if no "Level" is stored it reads 0,
        // and since count is at least 1 when compared, the level-complete branch is then never
        // taken.
        levelNum = PlayerPrefs.GetInt("Level");
        // Selects the snow-mode speed limit; a value other than 1, 2 or 3 never passes the speed
        // checks, so every snow checkpoint shows the low-speed panel.
        vehicleNum = PlayerPrefs.GetInt("Vehicle");
        gamePlayManagerObj = FindObjectOfType<GamePlayManager>();
    }

    // Use this for initialization
    void Start()
    { 
        // The UI controller is looked up here, so trigger handling depends on Start having run
        // first.
        uiManagerObj = FindObjectOfType<GamePlayUIController> (); 
        count = 0;
    }

    void OnTriggerEnter(Collider other) 
    {
        // A missing "Snow" pref defaults to 0, which takes the unconditional counting path below.
        if (PlayerPrefs.GetInt("Snow",0) == 1)
        {
            if (other.GetComponent<Collider>().tag == "CheckPoint")
            {
                // Example: vehicle 1 at speed 75 counts the checkpoint, while at 65 it falls
                // through to the low-speed panel.
                if (vehicleNum == 1 && GetComponent<RCC_CarControllerV3>().speed > 70)
                {
                    uiManagerObj.reward.SetActive(true);
                    uiManagerObj.earning += 50;
                    count++;
                    StartCoroutine(WaitForObjectFalse(uiManagerObj.reward, 1.5f));
                    // Example with levelNum 3: the first two checkpoints call
                    // ParkingChildsContainer with 1 and 2 and are hidden, and the third ends the
                    // level.
                    if (count == levelNum)
                    {
                        RCC_Settings.instance.useSharedAudioSources = false;
                        // Only the vehicle-1 branch hides the first child and clears canControl;
                        // the other branches leave both as they are.
                        transform.GetChild(0).gameObject.SetActive(false);
                        #region Deactivate Rcc Camera
                        Camera.main.GetComponent<RCC_Camera>().enabled = false;
                        #endregion

                        #region Deactivate Movement
                        transform.GetComponent<RCC_CarControllerV3>().canControl = false;
                        GetComponent<HurdleDetectorScript>().enabled = false;

                        Invoke("WaitforGameComplete", 0.5f);
                        #endregion

                    }
                    else
                    {
                        gamePlayManagerObj.ParkingChildsContainer(count);
                    }
                    // The last checkpoint stays active; earlier ones are hidden so they cannot be
                    // counted again.
                    if (count < levelNum)
                    {
                        other.gameObject.SetActive(false);
                    }
                }
                else if (vehicleNum == 2 && GetComponent<RCC_CarControllerV3>().speed > 80)
                {
                    uiManagerObj.reward.SetActive(true);
                    uiManagerObj.earning += 50;
                    count++;
                    StartCoroutine(WaitForObjectFalse(uiManagerObj.reward, 1.5f));
                    if (count == levelNum)
                    {
                        RCC_Settings.instance.useSharedAudioSources = false;
                        #region Deactivate Rcc Camera
                        Camera.main.GetComponent<RCC_Camera>().enabled = false;
                        #endregion

                        #region Deactivate Movement

                        GetComponent<HurdleDetectorScript>().enabled = false;

                        Invoke("WaitforGameComplete", 0.5f);
                        #endregion

                    }
                    else
                    {
                        gamePlayManagerObj.ParkingChildsContainer(count);
                    }
                    if (count < levelNum)
                    {
                        other.gameObject.SetActive(false);
                    }
                }
                else if (vehicleNum == 3 && GetComponent<RCC_CarControllerV3>().speed > 100)
                {
                    uiManagerObj.reward.SetActive(true);
                    uiManagerObj.earning += 50;
                    count++;
                    StartCoroutine(WaitForObjectFalse(uiManagerObj.reward, 1.5f));
                    if (count == levelNum)
                    {
                        RCC_Settings.instance.useSharedAudioSources = false;
                        #region Deactivate Rcc Camera
                        Camera.main.GetComponent<RCC_Camera>().enabled = false;
                        #endregion

                        #region Deactivate Movement

                        GetComponent<HurdleDetectorScript>().enabled = false;

                        Invoke("WaitforGameComplete", 0.5f);
                        #endregion

                    }
                    else
                    {
                        gamePlayManagerObj.ParkingChildsContainer(count);
                    }
                    if (count < levelNum)
                    {
                        other.gameObject.SetActive(false);
                    }
                }

                else
                {
                    // Slides the low-speed panel to (0,0,0) over one second; Wait moves it back
                    // three seconds later, and each slow pass repeats this.
                    LeanTween.move(uiManagerObj.lowSpeed.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1).setEase(LeanTweenType.easeInOutBounce);
                    Invoke("Wait", 3);
                }
            }


        }
        else
        {
            // Without snow, every checkpoint counts, with the same reward and completion steps as
            // the vehicle 2 and 3 branches.
            if (other.GetComponent<Collider>().tag == "CheckPoint")
            {
                uiManagerObj.reward.SetActive(true);
                uiManagerObj.earning += 50;
                count++;
                StartCoroutine(WaitForObjectFalse(uiManagerObj.reward, 1.5f));
                if (count == levelNum)
                {
                    RCC_Settings.instance.useSharedAudioSources = false;
                    #region Deactivate Rcc Camera
                    Camera.main.GetComponent<RCC_Camera>().enabled = false;
                    #endregion

                    #region Deactivate Movement

                    GetComponent<HurdleDetectorScript>().enabled = false;

                    Invoke("WaitforGameComplete", 0.5f);
                    #endregion

                }
                else
                {
                    gamePlayManagerObj.ParkingChildsContainer(count);
                }
                if (count < levelNum)
                {
                    other.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Each call hides obj after its own delay, so when two checkpoints come within 1.5 seconds,
    /// the first coroutine hides the reward shown by the second early.
    /// </summary>
    IEnumerator WaitForObjectFalse(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }
    /// <summary>
    /// Runs 0.5 seconds after the final checkpoint; making the body kinematic stops physics from
    /// moving the car.
    /// </summary>
    void WaitforGameComplete()
    {
        transform.GetComponent<Rigidbody>().isKinematic = true;
        uiManagerObj.isGameCompleted = true;
    }

    void Wait()
    {
        // Sends the panel back off screen to x = -5000 with the same one-second bounce ease.
        LeanTween.move(uiManagerObj.lowSpeed.GetComponent<RectTransform>(), new Vector3(-5000, 0, 0), 1).setEase(LeanTweenType.easeInOutBounce);
    }
}
