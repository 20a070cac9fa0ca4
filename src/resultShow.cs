/*
 * Start fills five result panels once with the finished level's answer points, time bonus, wicket
 * bonus and total from static fields of questionManger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class resultShow : MonoBehaviour {


	public Text earnedPointPanel,timerBonusPanel,wicketPanel,totalPointPanel,starPanel;
	private UnityAction action4Share;
	public Button shareBtn;
	// Use this for initialization
	void Start () {
		earnedPointPanel.text = "Earned Points - "+questionManger.totalEarnedAnswerPointFromCurrentLevel.ToString();
		timerBonusPanel.text = "Timer Bonus - "+questionManger.totalEarnedTimeBonusFromCurrentLevel.ToString();
		wicketPanel.text = "Wicket Bonus - "+questionManger.totalEarnedWicketBonusFromCurrentLevel.ToString();
		totalPointPanel.text = "Total Points - "+questionManger.totalPointFromCurrentLevel.ToString();
		// Levels count from 1 but the star array from 0, so level 3 reads levelsStars[2].
		starPanel.text = "Level Stars - "+progressBar.levelsStars[questionManger.currentLevelNo-1].ToString();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void lunchLeaderBoardOperations(){
	}
}
