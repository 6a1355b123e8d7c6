/*
 * Switches three assigned cars' Rigidbodies from kinematic to physics-driven in one call, so
 * forces and gravity start moving them.
 */
using UnityEngine;

public class ISKinematic : MonoBehaviour {

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	
	public void Press () {
		
		// Each car needs a Rigidbody; otherwise GetComponent returns null and this assignment
		// throws.
		car1.GetComponent<Rigidbody>().isKinematic = false;
        car2.GetComponent<Rigidbody>().isKinematic = false;
        car3.GetComponent<Rigidbody>().isKinematic = false;
	}
}
