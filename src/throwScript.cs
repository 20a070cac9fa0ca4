using UnityEngine;

public class throwScript : MonoBehaviour {
	
	private Rigidbody rigidbody;

	private float AngleDrag ;
	private float forcevalue;

	// Use this for initialization
	void Start () {
	
		rigidbody= GetComponent<Rigidbody>();
		
		// Random.Range with int arguments excludes the maximum, so these give 400–599 and 480–599.
		AngleDrag = Random.Range(400 ,600);
		
		 forcevalue = Random.Range(480 ,600);
		
		print(AngleDrag+"   "+forcevalue);
		
		
		// One-off impulses applied at start; nothing is applied per frame.
		rigidbody.AddForce(Vector3.right*AngleDrag);
		
		rigidbody.AddForce(Vector3.up* forcevalue);
		
	
		 
	}

	
	// Update is called once per frame
	void Update () {
	
		
	
	}
 
}
