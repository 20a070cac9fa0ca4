/*
 * Turns this object toward the mouse pointer each frame while the pointer's angle is between -90
 * and 93 degrees, and in that window the Fire1 button launches a copy of the arrow prefab. Any
 * object that collides with it is destroyed, whatever its tag.
 */
using UnityEngine;

public class AimAssist  : MonoBehaviour
{
	public Rigidbody2D arrow;
	public float arrowSpeed = 20f;
 
 
   
    void Start()
    {
    
    
    }

 


    void Update()
    {
		
		//This is for tab calulation
		Vector3 mousePosition = Input.mousePosition;
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
 
		mousePosition.x = mousePosition.x - screenPoint.x;
		mousePosition.y = mousePosition.y - screenPoint.y;
  
		// Atan2 gives the pointer's direction from -180 to 180 degrees, with 0 pointing right; for
		// example an offset of (0, 50) gives 90.
		float angle = Mathf.Atan2(mousePosition.y , mousePosition.x ) * Mathf.Rad2Deg;

			if(angle >=-90 && angle <= 93 )
			{
			transform.rotation = Quaternion.Euler(new Vector3(0, 0 ,angle) );
			
			
			if(Input.GetButtonDown("Fire1"))
			{
 			    Rigidbody2D firedArrow = Instantiate(arrow, transform.position, Quaternion.Euler(new Vector3(0, 0, angle))) as Rigidbody2D;
 				 // transform.right already reflects the rotation set above, so the arrow flies
 				 // along the aim angle.
 				 firedArrow.velocity = transform.right * arrowSpeed;
				 
			}
			
			
			}
		
	}
	
 
	void OnCollisionEnter (Collision collision){
 print("sOnCollisionEnter player");
		   		if(collision.gameObject.tag == "priz"){
				}
				else if(collision.gameObject.tag == "banana"){
				}
				Destroy(collision.gameObject);
				
				
				
	}
	
	 
}//class
