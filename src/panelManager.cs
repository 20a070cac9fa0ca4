/*
 * Shows and hides in-game UI panels and the pause button by sliding them horizontally by
 * xPosToMov: showing shifts right, hiding shifts left, so whether an element is visible depends
 * only on its x position. managePanelsWithRespectTo is the usual entry point; it hides everything,
 * then shows the one requested panel. The hide and show methods null-check each element, so
 * unassigned panels are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class panelManager : MonoBehaviour {
	
	public Button pauseBtn;	
	public CanvasRenderer quitePanel;
	public CanvasRenderer pausePanel;
	public CanvasRenderer gameOverPanel;
	public CanvasRenderer loserPanel;
	public Text currentScoreOnGameOverMenu;
	public Text highestScore;
	float maxDist4Panel = 380;
	float maxDist4Btn = 780;
	/// <summary>
	/// Being static, the slide distance is shared by every panelManager, and a change applies to
	/// all of them.
	/// </summary>
	public static int xPosToMov	= 2080;
	// Use this for initialization
	public void backToMenu(){
		scripts2BindWithCamera scriptRef = Camera.main.GetComponent<scripts2BindWithCamera>();
		AudioSource.PlayClipAtPoint(scriptRef.clickSound,Camera.main.transform.position);		
		Vector2 tempVec = new Vector2(quitePanel.transform.position.x + xPosToMov,
		                              quitePanel.transform.position.y);
		quitePanel.transform.position = tempVec;
		
		tempVec = new Vector2(pausePanel.transform.position.x - xPosToMov,
		                      pausePanel.transform.position.y);
		pausePanel.transform.position = tempVec;
		
		tempVec = new Vector2(gameOverPanel.transform.position.x - xPosToMov,
		                      gameOverPanel.transform.position.y);
		gameOverPanel.transform.position = tempVec;
	}
	void moveAwayAllPanel(){
		Vector2 tempVec;
		float tempDist;
		
		if(pausePanel){
			// The hide test 440 - x < 380 means x > 60: a panel at x 440 gives 0 and moves to
			// -1640, after which the distance is 2080 and it stays put, so repeated calls do not
			// keep shifting it.
			tempDist = 440 - pausePanel.transform.position.x;
			if(tempDist < maxDist4Panel){
				tempVec = new Vector2(pausePanel.transform.position.x - xPosToMov,
				                      pausePanel.transform.position.y);
				pausePanel.transform.position = tempVec;
			}
		}		
		
		if( quitePanel){
			tempDist = 440 - quitePanel.transform.position.x;
			if(tempDist < maxDist4Panel){
				tempVec = new Vector2(quitePanel.transform.position.x - xPosToMov,
				                      quitePanel.transform.position.y);
				quitePanel.transform.position = tempVec;
			}
		}		
		if(gameOverPanel){
			tempDist = 440 - gameOverPanel.transform.position.x;
			if(tempDist < maxDist4Panel){
				tempVec = new Vector2(gameOverPanel.transform.position.x - xPosToMov,
				                      gameOverPanel.transform.position.y);
				gameOverPanel.transform.position = tempVec;
			}
		}if(loserPanel){
			tempDist = 440 - loserPanel.transform.position.x;
			if(tempDist < maxDist4Panel){
				tempVec = new Vector2(loserPanel.transform.position.x - xPosToMov,
				                      loserPanel.transform.position.y);
				loserPanel.transform.position = tempVec;
			}
		}
	}
	void moveAwayAllBtns(){
		if(pauseBtn){
			// The button counts as visible while its x lies between 51 and 1611, that is within
			// 780 of 831.
			float tempDist = Mathf.Abs( 831 - pauseBtn.transform.position.x);
			if(tempDist < maxDist4Btn){
				Vector2 tempVec = new Vector2(pauseBtn.transform.position.x - xPosToMov,
				                              pauseBtn.transform.position.y);
				pauseBtn.transform.position = tempVec;
			}
		}
	}
	public void showThisPanel(int panelIndex){
		switch(panelIndex){
		case 1:	
			if(pauseBtn){
				Vector2 tempVec = new Vector2(pauseBtn.transform.position.x + xPosToMov,
				                              pauseBtn.transform.position.y);
				pauseBtn.transform.position = tempVec;
			}
			break;
		case 2	: 
			if(pausePanel){
				Vector2 tempVec = new Vector2(pausePanel.transform.position.x+ xPosToMov,
				                              pausePanel.transform.position.y);
				pausePanel.transform.position = tempVec;
			}
			break;
		case 3	:if( quitePanel){
				Vector2 tempVec = new Vector2(quitePanel.transform.position.x+ xPosToMov,
				                              quitePanel.transform.position.y);
				quitePanel.transform.position = tempVec;
			}
			break;
		case 4	:
			if(gameOverPanel){
				Vector2 tempVec = new Vector2(gameOverPanel.transform.position.x + xPosToMov,
				                              gameOverPanel.transform.position.y);
				gameOverPanel.transform.position = tempVec;
			}			
			break;
		case 5	:
			if(loserPanel){
				Vector2 tempVec = new Vector2(loserPanel.transform.position.x + xPosToMov,
				                              loserPanel.transform.position.y);
				loserPanel.transform.position = tempVec;
			}			
			break;
		default:
			print("invalid panelIndex in showThisPanel(int panelIndex)");
			break;
		}
	}
	public void moveAwayAll(){
		moveAwayAllPanel ();
		moveAwayAllBtns ();
	}
	public void managePanelsWithRespectTo(int panelIndex){
		// Opening the quit panel (index 3) pauses play, but only in the playScene scene.
		if(string.Compare(Application.loadedLevelName,"playScene") == 0 && panelIndex ==3){
			playScript.gameResumed = false;
		}		
		scripts2BindWithCamera scriptRef = Camera.main.GetComponent<scripts2BindWithCamera>();
		AudioSource.PlayClipAtPoint(scriptRef.clickSound,Camera.main.transform.position);		
		moveAwayAllPanel ();
		moveAwayAllBtns ();
		// An index of 0 or less only hides everything.
		if (panelIndex > 0) {
			showThisPanel (panelIndex);
		}
	}
	/// <summary>
	/// Shows the given score beside the saved highest score; it does not change the saved high
	/// score.
	/// </summary>
	public void setGameOverPanelScores(int Score){		
		currentScoreOnGameOverMenu.text = Score.ToString();		
		highestScore.text = savePoints.highestScore.ToString();
	}
	
	
}
