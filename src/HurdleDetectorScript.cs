/*
 * On a collision with an object tagged Hurdle, takes 10 from the UI controller's earning and shows
 * its deduct object for 1.5 s. When earning is below 10, the collision is ignored, so this
 * subtraction cannot push it below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameAnalyticsSDK;


public class HurdleDetectorScript : MonoBehaviour
{

    GamePlayUIController uiManagerObj;
    [HideInInspector]
    public int count = 0;

    void Start()
    {
        uiManagerObj = FindObjectOfType<GamePlayUIController>();
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "Hurdle")
        {
            if(uiManagerObj.earning < 10)
            {
                return;
            }
            uiManagerObj.deduct.SetActive(true);
            uiManagerObj.earning -= 10;
            StartCoroutine(WaitForObjectFalse(uiManagerObj.deduct, 1.5f));
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a slowed time scale keeps the deduct object visible for
    /// longer.
    /// </summary>
    IEnumerator WaitForObjectFalse(GameObject obj, float time)
    {
        
            yield return new WaitForSeconds(time);
            obj.SetActive(false);
    
    }
}
