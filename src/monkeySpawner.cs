/*
 * Spawns monkeys on a repeating timer: checkMonkeyCount first runs one or two seconds after Start
 * and then reschedules itself every second, creating one monkey per run while monkeyCount is below
 * maxMonkeyCount.
 */
using UnityEngine;

public class monkeySpawner : MonoBehaviour {
	public Player playerPrefab;
	public Player playerCristmasPrefab;
	public static int monkeyCount =0;
	public int maxMonkeyCount = 5;
	public static int maxMonekyOnJumpStage = 1;
	public static int monekyOnJumpingStageCount;
	
	private int maxMonekyOnJumpStageAtStarting;
	
	public Vector3 leftSideSpwanPoint = new Vector3(-10.476f,-2.2666f,0);
	public Vector3 rightSideSpwanPoint = new Vector3(12.574f,-2.2666f,0);

	void Start () {
		 maxMonekyOnJumpStageAtStarting = maxMonekyOnJumpStage;
		monekyOnJumpingStageCount =0;
		Invoke("checkMonkeyCount",Random.Range(1,3));
	}
	void checkMonkeyCount(){
		// The jump-stage limit grows with the level, for example 5 on level 3.
		maxMonekyOnJumpStage = savePoints.currentLevel + 2;
		if(monkeyCount < maxMonkeyCount){
			// While paused it spawns nothing and checks again a second later.
			if (playScript.gameResumed == false) { Invoke("checkMonkeyCount",1); return; }
			Player newPlayer;
			if(savePoints.currentLevel == 6){
				newPlayer = (Player) Instantiate(playerCristmasPrefab);				
			}else{
				newPlayer = (Player) Instantiate(playerPrefab);
			}
			// Random.Range with ints excludes the upper bound, so direction is 1 (left spawn
			// point) or 2 (right spawn point).
			newPlayer.direction = Random.Range(1,3);			
			if(newPlayer.direction == 1){
				newPlayer.transform.position = leftSideSpwanPoint;
			}else if(newPlayer.direction == 2){
				newPlayer.transform.position = rightSideSpwanPoint;
			}
		
		}
		Invoke("checkMonkeyCount",1);
	}
}
