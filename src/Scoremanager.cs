/*
 * Runs one level's score and end-of-game flow through static fields that other scripts write, such
 * as Score and isGameEnded. Start works out whether the next level is already unlocked, shows or
 * hides the start-up hint, requests an interstitial unless product3 is owned, and resets the
 * static counters. Update keeps the score text current. On the first frame after isGameEnded turns
 * true, it saves the score, fills the game-over texts, picks a panel or loads the next level, and
 * shows an ad.
 */
using UnityEngine;
using UnityEngine.UI;
public class Scoremanager : MonoBehaviour {


	       GoogleMobileAdsDemoScript adMobCompunent;
	public GameObject                    adManager;
	       ChartboostExample             cbExm;                
	       
    /// <summary>
    /// Being static, it is shared by all scripts and survives scene loads, so Start sets it back to
    /// zero.
    /// </summary>
    public static  int                  Score = 0;
    public Text                         bananaCount;
    public Text                         ballCountTxt;
    public Text                         monkeyKillCountTxt;
    public Text                         highestScoreTxtOnGameOverPanel;
    public Text                         scoreTxtOnGameOverPanel;
    public Text                         scoreTxt;
    public Text                         scoreTxt4losers;
    
    
    public static  int                  deadBananaCount;
    public static  int                  killedMonkeyCount;
    public static  int                  ballCount;
    
    public static  bool                 isGameEnded;
    public static  bool                 isGameEndedByCutemonkeyKill;
    /// <summary>
    /// Update sets this once the game-over work has run, so that work happens only once per game
    /// end.
    /// </summary>
    public static  bool                 isGameEndedProcessingDone;
    
     public        panelManager         panMang;
                   static int           fullScreenBananerCountDown;
                   
        public Text                     levelUnlockNotifierTxt;
        public Text                     levelUnlockNotifierTxt4losers;
                   /// <summary>
                   /// True when the level after the current one can already be played; Start
                   /// decides this once.
                   /// </summary>
                   bool                 isNextLevelUnlocked;
        public Button                   loadnextlevelBtn;
    
        public CanvasRenderer           gameStartUpNotifier;
                         Text           textOfGameStartUpNotifier;


            public static bool          isWin;
            
            static UnityEngine.Events.UnityAction am;
            static UnityEngine.Events.UnityAction an;
            
            
            
            void moveAwayStartUpNotifier()
            {
            // Shifts the notifier 2000 units right of where it is, moving it aside rather than
            // disabling it.
            Vector2 pos = new Vector2(gameStartUpNotifier.transform.position.x + 2000.0f, gameStartUpNotifier.transform.position.y);
            gameStartUpNotifier.transform.position = pos;
            }





    // Use this for initialization
    void Start ()
    {
        textOfGameStartUpNotifier = gameStartUpNotifier.transform.GetChild(0).GetComponent<Text>();
        cbExm = adManager.GetComponent<ChartboostExample>();
        adMobCompunent = adManager.GetComponent<GoogleMobileAdsDemoScript>();

        if (! SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased ("com.garvoria.monkeyvsbanana.product3"))
        {
           
            adMobCompunent.RequestInterstitial();
        }


        // nl is the index of the next level. Levels 5 and 6 open by purchase, and every other
        // level opens by score.
        int nl = savePoints.currentLevel + 1;
        print("nl "+ nl);
        // && binds tighter than ||, so this reads as (nl is 5 and product1 is owned) or (nl is 6
        // and product2 is owned).
        if (nl == 5 && SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased ("com.garvoria.monkeyvsbanana.product1") ||
            nl == 6 && SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased ("com.garvoria.monkeyvsbanana.product2"))
        {
            isNextLevelUnlocked = true;
        }
        else if (nl != 5 && nl != 6 && savePoints.getSavedPointForLevel(savePoints.currentLevel) >= levelBtnUnlocker.unlockPoints[nl])
        {
            // Reached when the saved score for the current level is at least unlockPoints[nl]; for
            // example, 1200 saved against a threshold of 1000 unlocks it.
            isNextLevelUnlocked = true;
        }

        if (!isNextLevelUnlocked && nl!= 5 && nl!=6)
        {
            // The hint shows for 2.5 seconds only on a fresh entry. On a reload
            // (slotScript.isReloadedlevel), or when the Text is missing, it is moved aside at
            // once.
            if (textOfGameStartUpNotifier && !slotScript.isReloadedlevel)
            {
                textOfGameStartUpNotifier.text = "Score " + levelBtnUnlocker.unlockPoints[nl] + " to unlock Next level.";
                Invoke("moveAwayStartUpNotifier", 2.5f);
            }
            else
            {
                moveAwayStartUpNotifier();
            }
            
        }
        else
        {
            moveAwayStartUpNotifier();
        }

        print(savePoints.currentLevel + " " +savePoints.getSavedPointForLevel(savePoints.currentLevel));
        // Static values persist between scenes, so every counter and end flag is reset here, with
        // ballCount starting at 20.
        deadBananaCount = 0;
        killedMonkeyCount = 0;
        ballCount = 20;
        Score = 0;
        isGameEnded = false;
        isGameEndedByCutemonkeyKill = false;
        isGameEndedProcessingDone = false;

		        

      
    }


    void showAdd ()
    {
      
        print( "bannaer showing2");
        if (adMobCompunent != null)
        {
            print("adMobCompunent");
            if (adMobCompunent.interstitial.IsLoaded())
            {
                adMobCompunent.interstitial.Show();

            }

            // A new interstitial is requested whether or not one was just shown, so one is loading
            // for the next game over.
            adMobCompunent.RequestInterstitial();
        }

        cbExm.hackToshowOnGameOver = true;
    }

    // Update is called once per frame
    void Update ()
    {
        // Other scripts set isGameEnded, for example when a cute monkey is tapped or the last
        // banana is destroyed. The Done flag limits this block to one run per game.
        if (isGameEnded && !isGameEndedProcessingDone)
        {
            isGameEndedProcessingDone = true;
            // The score is stored first and the saves are reloaded next, both before highestScore
            // is read for the panel.
            savePoints.gotThisPoint(savePoints.currentLevel, Score);
            savePoints.loadLastTimeSaves();

          

            // Clearing gameResumed makes TouchHandeler ignore taps.
            playScript.gameResumed = false;
            panMang.setGameOverPanelScores(Score);
            scoreTxtOnGameOverPanel.text = Score.ToString();
            scoreTxt4losers.text = Score.ToString();
            highestScoreTxtOnGameOverPanel.text = savePoints.highestScore.ToString();

            int nl = savePoints.currentLevel + 1;
            print("nl = "+ nl+ " isNextLevelUnlocked  "+ isNextLevelUnlocked);
            if (!isNextLevelUnlocked)
            {
                // Purchase-only levels never unlock by score here. The score still decides isWin,
                // and the shortfall text shows the gap; for example, a threshold of 1000 and a
                // Score of 750 gives "You Need 250 More".
                if (nl == 5 || nl == 6)
                {
                    levelUnlockNotifierTxt.text = "Buy Next level  to unlock";
                    loadnextlevelBtn.interactable = false;
                    if (Score < levelBtnUnlocker.unlockPoints[nl])
                    {
                        levelUnlockNotifierTxt4losers.text = "You Need " + (levelBtnUnlocker.unlockPoints[nl] - Score) + " More To win In This Level";
                        isWin = false;
                    }
                    else
                    {
                        isWin = true;
                    }
                }
                else if (Score >=levelBtnUnlocker.unlockPoints[nl])
                {
                    // Score reached the threshold, so the next-level button is enabled and wired
                    // to load that level.
                    loadnextlevelBtn.interactable = true;
                    levelUnlockNotifierTxt.text = "Next level unlocked.Press next Button";
                    UnityEngine.Events.UnityAction am = delegate()
                    {
                        slotScript.loadnextlevel();
                    };

                    loadnextlevelBtn.onClick.AddListener(am);
                    isWin = true;
                }
                else
                {
                    levelUnlockNotifierTxt.text = " Try harder to Unlock next level ";
                    levelUnlockNotifierTxt4losers.text = "You Need " + (levelBtnUnlocker.unlockPoints[nl] - Score)+ " More To Unlock Next Level";
                    loadnextlevelBtn.interactable = false;
                    isWin = false;

                }
            }
            else if (isNextLevelUnlocked)
            {

                // With the next level already open, the threshold only decides whether this round
                // counts as a win.
                if (Score < levelBtnUnlocker.unlockPoints[nl])
                {


                    levelUnlockNotifierTxt4losers.text = "You Need " + (levelBtnUnlocker.unlockPoints[nl] - Score) + " More To win In This Level";
                    isWin = false;
                }
                else
                {
                    isWin = true;

                }

                levelUnlockNotifierTxt.text = "Press next Button to go on next level ";

                UnityEngine.Events.UnityAction am = delegate()
                {
                    slotScript.loadnextlevel();
                };

                loadnextlevelBtn.onClick.AddListener(am);
            }




            // A loss shows panel 5. A win loads the next level at once if it was already open, and
            // shows panel 4 otherwise.
            if (!isWin)
            {
                panMang.managePanelsWithRespectTo(5);
            }
            else if (isWin)
            {
                if (isNextLevelUnlocked)
                {
                    slotScript.loadnextlevel();

                }
                else
                {
                    panMang.managePanelsWithRespectTo(4);

                }

            }


            if (! SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased ("com.garvoria.monkeyvsbanana.product3"))
            {
               showAdd();
                    
            }
            // Cycles 0, 1, 0, 1 across game ends; being static, the count carries over between
            // levels.
            fullScreenBananerCountDown += 1;
            if (fullScreenBananerCountDown >= 2)
            {
                fullScreenBananerCountDown = 0;
            }

        }
        // Refreshes the live score text every frame when a Text is assigned.
        if(scoreTxt)
        scoreTxt.text = Score.ToString();

    }
}
