/*
 * Prepares a play scene for the current level and applies pausing: Start resumes the game, clears
 * the game-ended flag and picks background and land sprites by level, and Update turns the static
 * gameResumed flag into Time.timeScale every frame, so any code can pause play by setting that
 * flag.
 */
using UnityEngine;

public class playScript : MonoBehaviour {
	private Sprite[] startSprits;
	private Sprite[] landSprits;
	public SpriteRenderer backGround;
	public GameObject land;
	public static bool gameResumed = false;	
	public ParticleSystem snowParticleSys;
	public panelManager panMang;
	// Use this for initialization
	
	public Sprite getlandSprites(){
		int index =0;
		for(;index < landSprits.Length ; index++){
			// Sprites are matched by name to the level number, for example level 3 picks the
			// sprite named "3", so a sprite with that name has to exist in the folder.
			if(string.Compare(landSprits[index].name,savePoints.currentLevel.ToString())== 0){
				break;
			}
		}
		return landSprits[index];
	}
	void Start () {
		if( savePoints.currentLevel != 6 ){
			Destroy(snowParticleSys);
		}		
		gameResumed = true;	
		
		Scoremanager.isGameEnded = false;
		startSprits = Resources.LoadAll<Sprite>("backgrounds");
		if(savePoints.currentLevel > 0){
			backGround.sprite = getBackGroundSprite();	
		}
		landSprits = Resources.LoadAll<Sprite>("landSprites");		
		SpriteRenderer landSr = land.GetComponent<SpriteRenderer>();	
		if(savePoints.currentLevel > 0){
			landSr.sprite = getlandSprites();	
		}
		
	}
	public Sprite getBackGroundSprite(){
		int index = 0;
		for(; index < startSprits.Length ; index++){
			if(string.Compare(startSprits[index].name,savePoints.currentLevel.ToString()) == 0){
				break;
			}
		}
		return startSprits[index];
	}
	// Update is called once per frame
	void Update () {
		if(gameResumed){
			Time.timeScale = 1f;	
		}else{
			Time.timeScale = 0f;		
		}
	}
}
