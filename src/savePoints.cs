/*
 * Keeps each level's best score in PlayerPrefs, keyed by the level number as a string, with -1
 * meaning no score. Levels 1 to totalLevelNo are mirrored into the static levelsPoints array.
 * gotThisPoint saves a score only when it beats the stored one and then reloads the array.
 * resetAllScore writes -1 for every level and reloads. Start loads the saved values when the
 * component appears.
 */
using UnityEngine;
using GooglePlayGames; 
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms; 
public class savePoints : MonoBehaviour {

	public static int currentLevel;
	public static int highestScore;
	void Start () {
	 
		loadLastTimeSaves();
	}
	 
	/// <summary>
	/// Sized 7 so levels 1 to 6 are indexed by their own number; loadLastTimeSaves leaves index 0
	/// unfilled.
	/// </summary>
	public static int [] levelsPoints = new int [7];
	 
	public static int totalLevelNo = 6;
	public static void resetAllScore()
	{
		for (int i=1; i<=totalLevelNo;i++){
			PlayerPrefs.SetInt(i.ToString(),-1);
		}
		PlayerPrefs.Save();
		loadLastTimeSaves();
	
	}
	
	
	void doRandomUnlock(int numToUnlcok=20)
	{
	
		for(int i=0;i!=numToUnlcok;i++)
		{
			
			int lname=Random.Range(0,50);
			int pt =Random.Range(0,4);
			levelsPoints[lname]=pt;
			PlayerPrefs.SetInt(lname.ToString(),pt);
		}
	
		PlayerPrefs.Save();
	
	}
	
	void intilizeLevelPoints()
	{
		if(PlayerPrefs.HasKey("1")){
			levelsPoints[1]=PlayerPrefs.GetInt("1");
		}
		else
		{
			levelsPoints[1]=1;
		}
		for(int i=1; i<50; i++)
		{
		
			levelsPoints[i]=-1;
		}
	}
	
	/// <summary>
	/// Returns -1 when the level has never been saved.
	/// </summary>
	public static int  getSavedPointForLevel(int levelNumber){
		int point = -1;
		
		int key = levelNumber;
		
		if(PlayerPrefs.HasKey(key.ToString()))
		{
		 point=PlayerPrefs.GetInt(key.ToString());
		
		}
		
		return point;
		
	}
	
	 public static void gotThisPoint(int levelNumber , int pointAmount){
		int key = levelNumber;
		if(PlayerPrefs.HasKey(key.ToString()))
		{
		
		 int oldPoint=PlayerPrefs.GetInt(key.ToString());
		 
		 // A tie keeps the old score: saved 3 and new 3 takes the else branch and writes nothing.
		 if(pointAmount>oldPoint){
		 print(key+" updated gain "+pointAmount);
		  
		  PlayerPrefs.SetInt(key.ToString(), pointAmount);
		  PlayerPrefs.Save();
		  loadLastTimeSaves();
		  }
		  else{
		  print(oldPoint+" oldPoint of  "+key + " grater then current "+ pointAmount);
		  
		   
		  }
		}
		else{// first time
		 
		 PlayerPrefs.SetInt(key.ToString(), pointAmount);
		 PlayerPrefs.Save();
		 loadLastTimeSaves();
		}
	}
	
	
	
	public static void loadLastTimeSaves(){
	
	 for(int i=1 ; i<= totalLevelNo ; i++){
		 
		 string lname = i.ToString();
		 if(PlayerPrefs.HasKey(lname))
		 {	
			 levelsPoints[i] = PlayerPrefs.GetInt(lname);
			 // highestScore only ever grows here and is not cleared by a reset, so it keeps the
			 // largest value seen since startup.
			 if(highestScore<levelsPoints[i])
			 {
				 highestScore=levelsPoints[i];
			 }
			 
		 }
		 else
		 {
			 levelsPoints[i] = -1 ;
			 
		 }
    	}
      
	}
}
