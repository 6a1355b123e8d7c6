/*
 * Slides the gameplay UI in and out with LeanTween. Start looks up the UI controller and, after a
 * 0.2 s wait, moves the hits panel and each animated object to (0,0,0) over one second. Pausing
 * moves the hits panel up, left elements to x -400 and right elements to x 400, and bounces the UI
 * controller's pause menu to (0,0,0); 0.75 s later, Wait drops the time scale to 0.001. Resuming
 * cancels that pending Wait, restores the time scale, slides the pause menu to x -1500, brings the
 * animated objects back and restores audio volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GamePlayAnimationsController : MonoBehaviour
{
    public GameObject[] animatedObjects;
    public GameObject[] leftElements;
    public GameObject[] rightElements;
    public GameObject hits;

    /// <summary>
    /// Provides pause_Menu for the pause and resume tweens; it is found in Start, so those tweens
    /// need Start to have run first.
    /// </summary>
    GamePlayUIController uiControllerObj;
     
    // Start is called before the first frame update
    void Start()
    {
        uiControllerObj = FindObjectOfType<GamePlayUIController>();
        StartAnimations();
    }

  public void StartAnimations()
    {
        StartCoroutine(StartAnimationLevel());
    }

    IEnumerator StartAnimationLevel()
    {
        yield return new WaitForSeconds(0.2f);

        LeanTween.move(hits.GetComponent<RectTransform>(), new Vector3(0, 0f, 0f), 1f);

        for (int i = 0; i<animatedObjects.Length; i++)
        {
            LeanTween.move(animatedObjects[i].GetComponent<RectTransform>(), new Vector3(0f, 0f, 0f), 1f);
        }

        StopCoroutine(StartAnimationLevel());
    }

  public  void Pauseanimations()
    {
        // The 0.001 s delayed call ignores the time scale, so it still fires when time has already
        // been slowed almost to a stop.
        LeanTween.delayedCall(0.001f, PauseAnimationLevel).setIgnoreTimeScale(true);
    }

    public void Resumeanimations()
    {
        // The slow-down that the pause may still have pending is called off.
        CancelInvoke("Wait");
        Time.timeScale = 1f;
       LeanTween.delayedCall(0.001f, ResumeAnimationLevel).setIgnoreTimeScale(true);
    }

    void PauseAnimationLevel()
    {
        LeanTween.move(hits.GetComponent<RectTransform>(), new Vector3(0, 300f, 0f), 0.5f);

        for (int i = 0; i<leftElements.Length;i++)
        {
            LeanTween.move(leftElements[i].GetComponent<RectTransform>(), new Vector3(-400, 0f, 0f), 0.5f);
        }


        for (int i = 0; i < rightElements.Length; i++)
        {
            LeanTween.move(rightElements[i].GetComponent<RectTransform>(), new Vector3(400f, 0f, 0f), 0.5f);
        }

        LeanTween.move(uiControllerObj.pause_Menu.GetComponent<RectTransform>(), new Vector3(0, 0f, 0f), 0.5f).setEase(LeanTweenType.easeInOutBounce);

     

        // Invoke runs on scaled time, so at time scale 1 Wait fires after 0.75 s, later than the
        // 0.5 s tweens started above.
        Invoke("Wait", 0.75f);
    }


    void Wait()
    {
        Time.timeScale = 0.001f;
    }
    void ResumeAnimationLevel()
    {
        LeanTween.move(uiControllerObj.pause_Menu.GetComponent<RectTransform>(), new Vector3(-1500f, 0f, 0f), 0.5f).setEase(LeanTweenType.easeInElastic);


        for (int i = 0; i < animatedObjects.Length; i++)
        {
            LeanTween.move(animatedObjects[i].GetComponent<RectTransform>(), new Vector3(0f, 0f, 0f), 0.5f);
        }

        AudioListener.volume = 1f;
    }
}
