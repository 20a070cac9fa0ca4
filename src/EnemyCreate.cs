/*
 * Spawns copies of three prefabs at each prefab's own stored position; the two RandomTimming
 * methods keep respawning by rescheduling themselves through Invoke once first called.
 */
using UnityEngine;

public class EnemyCreate : MonoBehaviour {
	public GameObject Enemy;
	public GameObject BonusPointEnemy;
	public GameObject bagOfballsICon;
	private float speed = 1.0f;
	Transform newPosition;

	// Use this for initialization
	void Start () {

	}
	

	void RandomTimmingBonusEnemy()
	{
		// Integer arguments give a whole delay of 5 to 9 seconds, since the upper bound is
		// exclusive.
		float randomTimming = Random.Range (5, 10);
		CreateBonusCoinMonkey ();
		// Invoke looks the method up by this string, so renaming the method silently ends the
		// loop.
		Invoke ("RandomTimmingBonusEnemy", randomTimming);
	}
	//Item refill  
	void bagOfBallRandomTimming(){
		float randomTimming = Random.Range (5, 10);
		CreatebagOfBalls ();
		Invoke ("bagOfBallRandomTimming", randomTimming);
	}
	void CreateBonusCoinMonkey()
	{
		Instantiate(BonusPointEnemy, BonusPointEnemy.transform.position, Quaternion.identity);
	}
	//Item refill  
	void CreatebagOfBalls(){
		Instantiate (bagOfballsICon, bagOfballsICon.transform.position, Quaternion.identity);
	}

	void CreateEnemyUnlimited()
	{
		Instantiate(Enemy, Enemy.transform.position, Quaternion.identity);
	}

	// Update is called once per frame
	void Update () {
	
	}


}
