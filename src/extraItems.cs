/*
 * Gives a pickup its effect when a ball hits it: the object's tag, read once in Start, selects
 * adding score, adding balls, setting one of two static flags for other code to read, or spawning
 * a banana, and the pickup is destroyed 0.15 seconds after the hit.
 */
using UnityEngine;

public class extraItems : MonoBehaviour {
	private string currentTag;
	public banana bananaPrefab;
	public banana bananaCristmasPrefab;
	public static bool shoootHeavyBall = false;
	public static bool shooot5ExtraBall = false;
	// Use this for initialization
	void Start () {
		currentTag = this.gameObject.tag;
		
	}
	void OnTriggerEnter(Collider target) {
		print (target.gameObject.tag);
	}
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Ball") {
			print ("currentTag " + currentTag);
			if(currentTag == "scoreCoin200"){
				Scoremanager.Score += 500;
			}else if(currentTag == "ballCoin10"){
				// The two increments add 11 balls in total.
				Scoremanager.ballCount +=1;
				Scoremanager.ballCount +=10;
			}else if(currentTag == "shooterIcon"){
				extraItems.shooot5ExtraBall = true;		
			}else if(currentTag == "heavyBall"){
				extraItems.shoootHeavyBall = true;							
			}else if(currentTag == "extraBananaLife"){			
				banana tempBanana;
				if(savePoints.currentLevel == 6){
					tempBanana = (banana)Instantiate (bananaCristmasPrefab);
				}else{
					tempBanana = (banana)Instantiate (bananaPrefab);
				}
				Vector3 bananaPos = tempBanana.transform.position;
				// Only x is overwritten, so the banana keeps the prefab's y and z.
				bananaPos.x = -6.8075f;
				tempBanana.transform.position = bananaPos;
			}	
			Destroy(this.gameObject,0.15f);
		}
	}
}
