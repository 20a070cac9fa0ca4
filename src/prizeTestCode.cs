/*
 * Prints a log line on each 2D collision and each 2D trigger entry involving this object.
 */
using UnityEngine;

public class prizeTestCode : MonoBehaviour {

		void OnCollisionEnter2D(Collision2D collision) {
		
			
				print("prizeTestCode OnCollisionEnter");
		
		}
		
		void OnTriggerEnter2D(Collider2D col) {
			
			 
			print("prizeTestCode OnTriggerEnter");
			if(col.name == "Wall"){
			
			}
	}
	
}
