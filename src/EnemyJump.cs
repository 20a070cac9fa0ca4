/*
 * Launches an enemy ball. Start places it at a random x between -10 and 10 on a fixed y and z,
 * pushes it sideways toward the middle, pushes it upward with a random force, and schedules its
 * own destruction after five seconds.
 */
using UnityEngine;


public class EnemyJump : MonoBehaviour {


	                     private float                       forcevalue;
	                     
public	                 Scoremanager                        scoremanager;
	              private Rigidbody                          rigidbody;
            	          
        	    private  float                              AngleDrag;
            	        
void Start ()
    {

        scoremanager = FindObjectOfType<Scoremanager>();

		rigidbody = GetComponent<Rigidbody>();
        FixetheStartPosition();
        EnemyJumpJumpAction();
        Invoke("destroyTheBall",5f);
    }




void Update ()
    {
        
	}




  void EnemyJumpJumpAction()
     {
        forcevalue = Random.Range(500f,800f );
        rigidbody.AddForce(Vector3.up * forcevalue);
    }


  void FixetheStartPosition()
    {
        float PositonValueX = Random.Range(-10.0f, 10.0f);
        // A ball spawned left of centre (negative x) is pushed right, and one spawned on the right
        // is pushed left.
        if (0 > PositonValueX)
        {
            AngleDrag = Random.Range(50, 100);
        }
        else
        {
            AngleDrag = Random.Range(-50, -100);
        }

        transform.position = new Vector3(PositonValueX, -6, -7);
        rigidbody.AddForce(Vector2.right * (AngleDrag));

    }


   void destroyTheBall()
    {
        Destroy(gameObject);

    }
}
