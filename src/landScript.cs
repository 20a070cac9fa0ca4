/*
 * Prints a console message when a collider enters or leaves this object's trigger; both collision
 * callbacks are empty.
 */
using UnityEngine;


public class landScript : MonoBehaviour {
	private static int count = 0;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider target) {
		print ("OnTriggerEnter");
	}
	void OnTriggerExit(Collider target) {
		print ("OnTriggerEnter");
	}
	void OnCollisionExit(Collision collisionInfo) {
		
	}
	void OnCollisionStay(Collision collisionInfo) {
		
	}
}
