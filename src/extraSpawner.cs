/*
 * Every 30 to 59 seconds it spawns the next pickup from a two-item cycle at a random spot on the
 * left and throws it up and to the right with random forces. Time comes from realtimeSinceStartup,
 * so the wait keeps counting while the game is paused.
 */
using UnityEngine;

public class extraSpawner : MonoBehaviour {

	public GameObject heavyBall;
	public GameObject scoreCoin200;
	public GameObject ballCoin10;
	public GameObject extraBananaLife;
	public GameObject shooterIcon;
	float lastTimeJumped;
	float timeToCompareWith;
	GameObject[] arrayOfExtraPrefab;
	int directionOfThrow;
	int lastSpawnedItemIndex ;
	float AngleDrag;
	float upForcevalue ;
	// Use this for initialization
	void Start () {
		// Starting at -1 makes the first spawn use index 0, the banana life, and the order then
		// alternates 0, 1, 0, 1.
		lastSpawnedItemIndex = -1;
		lastTimeJumped = Time.realtimeSinceStartup;
		timeToCompareWith = 30f;
		arrayOfExtraPrefab = new GameObject[2];
		arrayOfExtraPrefab [0] = extraBananaLife;
		arrayOfExtraPrefab [1] = scoreCoin200;
	}
	
	// Update is called once per frame
	void Update () {
		float diffTimeJumped = Mathf.Abs (lastTimeJumped - Time.realtimeSinceStartup);
		if (diffTimeJumped > timeToCompareWith) {
			// Returning before the timer resets leaves the interval expired, so a spawn follows on
			// the first frame after play resumes.
			if (playScript.gameResumed == false) return;
			timeToCompareWith = Random.Range(30,60);
			lastTimeJumped = Time.realtimeSinceStartup;
			lastSpawnedItemIndex ++;
			if(lastSpawnedItemIndex > arrayOfExtraPrefab.Length -1){
				lastSpawnedItemIndex = 0;
			}			
			GameObject item = (GameObject) Instantiate (arrayOfExtraPrefab[lastSpawnedItemIndex], new Vector3(Random.Range(-7.0f,-2.0f),Random.Range(-4,0), 0), Quaternion.identity);
			
			directionOfThrow = 1;
			Rigidbody itemRigidbody = item.GetComponent<Rigidbody>();		
			if(directionOfThrow == 1){
				AngleDrag = UnityEngine.Random.Range(400,600);
				upForcevalue = UnityEngine.Random.Range(510,600);
			}
			itemRigidbody.AddForce(Vector3.right * AngleDrag);
			itemRigidbody.AddForce(Vector3.up * upForcevalue);
		}
	}
}
