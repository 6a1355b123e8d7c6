using UnityEngine;

public class TargetFollowScript : MonoBehaviour
{
	 

	// Update is called once per frame
	void Update () 
	{
		// Faces an active CheckPoint every frame; the tag search skips deactivated ones.
		this.transform.LookAt(GameObject.FindGameObjectWithTag("CheckPoint").transform);
		
	}
}
