/*
 * Holds the button handlers for scene changes, sound, pausing, sharing and level flow. Most of
 * them play the click sound from the scripts2BindWithCamera on Camera.main before acting, so any
 * scene using them needs that component on its main camera. Pause state is shared through
 * playScript.gameResumed and the Scoremanager flags. panMang shows panel set 1 on resume, 2 on
 * pause, and 4 or 5 for a finished game won or lost. Leaving playScene for the menu first records
 * the current score for the current level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
 


using GooglePlayGames;
using GooglePlayGames.BasicApi;
class slotScript : MonoBehaviour {

	public   static int xPosToMov=2080;
    
    public static int sharedCounter = 0;
    
	
	public Sprite mute;
	
	public Sprite unMute;
	
	public Button soundBtn;
	
	public panelManager panMang;
	
	public CanvasRenderer gameOverPanel;
	
	public static bool isReloadedlevel=false;
	
	
	void showMsg() {
        Debug.Log(Time.time);
    }
	
	
	/// <summary>
	/// currentLevelNo is set after LoadLevel is called, which still works because LoadLevel does
	/// not switch scenes before returning.
	/// </summary>
	public static void    loadIsReadyScene(int levelIndex){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
   
	Debug.Log("levelIndex "+levelIndex);
	
	Application.LoadLevel("isReady");
	questionManger.currentLevelNo= levelIndex;
	}
	
	void loadPlayScene(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
	 
	Application.LoadLevel("playScene");
	
	}
	public void loadreadMeScene(){
	
	Application.LoadLevel("readMeScene");
	
	}



	/// <summary>
	/// Opens a fixed web address in the platform browser.
	/// </summary>
	public void openUrlToRateApp(){
	
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.Garvoria.cricketquizfantasy");
	
	
	}
	
	
	/// <summary>
	/// Starts the large handheld activity indicator; the coroutine ends after a zero-second wait
	/// and leaves the indicator running.
	/// </summary>
	IEnumerator LoadActivityIndicator4SlotScript(){
	
	AndroidActivityIndicatorStyle style = AndroidActivityIndicatorStyle.Large;
	Handheld.SetActivityIndicatorStyle(style);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0f);
	 
	}
	
	public void  GPconnectSubmitShowScore(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	
		// Unlike most handlers here, the click sound is skipped while audio is paused.
		if(!AudioListener.pause){
		AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
		
		}
	 
	StartCoroutine(LoadActivityIndicator4SlotScript());
		
	 socialMediaManager.connectSubmitShowScore();

	}

	public void FBConnectInitAUthLoaduserPostFb(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
		if(!AudioListener.pause){
		AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
		
		}
		
		StartCoroutine(LoadActivityIndicator4SlotScript());
		
		socialMediaManager.ConnectInitAUthLoaduserPostFb();
		
	}

	public void TWShareToTwitter(){
	
	socialMediaManager.ShareToTwitter();
	
	}

    public void loadLbTest() {

        Application.LoadLevel("LbTestScene");

    }
	
	public void loadIapTest() {

        Application.LoadLevel("BillingImplementationExample");

    }

    
    public void loadLevelSelectionScene() {
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

        Application.LoadLevel("levelSelectionScene");

    }
    
    
    public void loadMenuScene() {
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);



	// Only a return from playScene records the score, and gotThisPoint keeps it only if it beats
	// the saved one.
	if(string.Compare(Application.loadedLevelName,"playScene")==0){
	savePoints.gotThisPoint(savePoints.currentLevel,Scoremanager.Score);
	}
	Application.LoadLevel("MenuScene");

    }

    public void quitApplication() {
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
	
    Application.Quit();
    }
	
	
    public static void loadResultScene() {
	 
	Application.LoadLevel("resultScene");
    }
	
	void loadLoadingGui() {
	 
	Application.LoadLevel("loadingGui");
    }
	
	public void loadSettingsScene(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

   
	Application.LoadLevel("settingsScene");

	}
	
	public void loadcreditScene(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

   
	Application.LoadLevel("creditScene");

	}
	
	public void loadhelpScene(){
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

   
	Application.LoadLevel("helpScene");

	}
	
	/// <summary>
	/// Muting both pauses the listener and sets its volume to zero, and the button sprite is
	/// swapped to match; the click is played before the state flips.
	/// </summary>
	public void toggelMuteForAllSound(){
	 scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

		if(!AudioListener.pause)
		{
		AudioListener.pause= true;
		AudioListener.volume= 0.0f;
		soundBtn.image.sprite = mute;
		 
		}
		else{
		AudioListener.pause= false;
		AudioListener.volume= 1.0f;
		soundBtn.image.sprite = unMute;
		 
		}
	
	}
	
	public void pauseGameAndShowPausePanel(){
	
	 scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

	// Clearing gameResumed marks the game as paused, both for playScript and for the resume
	// handler below.
	playScript.gameResumed= false;
    panMang.managePanelsWithRespectTo(2); 
	 
 
	}
	
	
	public void resumeGameAndShowPauseBtnAndPreviousPanel(){
	
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);

	// In playScene a paused game returns to the panel for its state: 4 after a win, 5 after a
	// loss, or 2 while still playing; outside playScene only the flag is set.
	if(string.Compare(Application.loadedLevelName,"playScene")==0){
	
	
	
	if(!playScript.gameResumed){
	
		  
		  
		  if(Scoremanager.isGameEnded){
		  if(Scoremanager.isWin){
		  panMang.managePanelsWithRespectTo(4);// succs
		  }else{
		  panMang.managePanelsWithRespectTo(5);// false
		  }
		  }else if(!Scoremanager.isGameEnded){
		  
		 
		 
        panMang.managePanelsWithRespectTo(2); 
			}
		}
		
	}
	else {
	playScript.gameResumed = true;
	 }
	 
 
	}
	
	
	/// <summary>
	/// Resumes play directly and shows panel set 1, without the click sound or scene check.
	/// </summary>
	public void resumeGameAndShowPauseBtn(){
		playScript.gameResumed = true;
		panMang.managePanelsWithRespectTo(1); 
	 
	
	}
	
	/// <summary>
	/// Replays savePoints.currentLevel through levelBtnUnlocker.
	/// </summary>
	public void loadLevelAgain(){
	 
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	
	
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
	 
	 levelBtnUnlocker.loadPlayLevel(savePoints.currentLevel);
	
	}
	
	public static void loadnextlevel(){
	
	scripts2BindWithCamera camRef  = Camera.main.GetComponent<scripts2BindWithCamera>();
	AudioSource.PlayClipAtPoint(camRef.clickSound ,Camera.main.transform.position);
	
	// For example, currentLevel 3 loads level 4.
	int nextLevelNo = savePoints.currentLevel+1;
	
	levelBtnUnlocker.loadPlayLevel(nextLevelNo);
	
	}
}
