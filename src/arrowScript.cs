using UnityEngine;

public class arrowScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
    if (coll.gameObject.tag == "rope2D")
     {
     }
    }
	
	
	void OnTriggerEnter2D(Collider2D col) {
			
			// Matches on the object name, not its tag.
			if(col.name == "Wall"){
			
			}
	}
}
