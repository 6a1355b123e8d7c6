/*
 * Plays a staggered intro: after 0.25 seconds, each entry of animatedObjects and then each child
 * of levels_Holder is tweened with LeanTween to position zero, one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimationController : MonoBehaviour {
    public GameObject levels_Holder;
    public GameObject[] animatedObjects;
    public GameObject[] animatedheaders;
    
    private List<GameObject> levels_List = new List<GameObject>();

    void Start() {
        for (int i = 0; i < this.levels_Holder.transform.childCount; i++) {
            // Children are added in hierarchy order, with index 0 first.
            levels_List.Add(levels_Holder.transform.GetChild(i).gameObject);
        }

        StartCoroutine(StartAnimationLevel());
    }
    
    IEnumerator StartAnimationLevel () {
         yield return new WaitForSeconds(0.25f);

         for (int i = 0; i < animatedObjects.Length; i++) {
             yield return new WaitForSeconds(0.3f);
             // Each wait is 0.3 seconds and each tween takes 0.2 seconds, so every object settles
             // before the next one moves.
             LeanTween.move(animatedObjects[i].GetComponent<RectTransform>(), new Vector3(0f, 0f, 0f), 0.2f);
         }
         
         yield return new WaitForSeconds(0.5f);

         for (int m = 0; m < levels_Holder.transform.childCount; m++)
         {
             // The 0.2-second wait matches the tween time, so each level starts moving just as the
             // previous one stops.
             yield return new WaitForSeconds(0.2f);
             LeanTween.move(levels_Holder.transform.GetChild(m).GetComponent<RectTransform>(), new Vector3(0f, 0f, 0f), 0.2f);
         }
         
         StopCoroutine(StartAnimationLevel());
    }
}
