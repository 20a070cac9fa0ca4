/*
 * Sets up the level-selection buttons: levels 2 to 4 unlock once the previous level's saved points
 * reach a threshold, levels 5 and 6 depend on in-app purchases, and an unlocked button gets its
 * unlocked sprite and a listener that loads its level. loadPlayLevel is the shared entry point: it
 * plays the click sound, marks the game resumed, records whether the same level is being replayed,
 * and loads the matching scene. Start fills the thresholds before unlockBtns reads them.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelBtnUnlocker : MonoBehaviour {
	public Button levBtn1;
	public Button levBtn2;
	public Button levBtn3;
	public Button levBtn4;
	public Button levBtn5;
	public Button levBtn6;
	public Button adRemoverPurchasebtn;
	int totalLevelNo =6;
	Sprite [] btnSprits;
	Image tempChildImg;
	/// <summary>
	/// Indexed by level: entry n is the points needed on level n-1 to unlock level n.
	/// </summary>
	public static int[] unlockPoints = new int[7];
	// Use this for initialization
	public static  void loadPlayLevel(int levelNumber){		
		scripts2BindWithCamera scriptRef = Camera.main.GetComponent<scripts2BindWithCamera>();
		AudioSource.PlayClipAtPoint(scriptRef.clickSound,Camera.main.transform.position);
		playScript.gameResumed = true;
		
		// Choosing the level already stored counts as a reload, which slotScript can read through
		// isReloadedlevel.
		if(savePoints.currentLevel ==levelNumber){
			slotScript.isReloadedlevel = true;		
		}else{
			slotScript.isReloadedlevel = false;
		}
		savePoints.currentLevel = levelNumber;		  
		if(savePoints.currentLevel == 6){
			Application.LoadLevel("playSceneForCristmas");
		}else{
			Application.LoadLevel("playScene");
		}
	}
	public void loadLevelOne(){	
		scripts2BindWithCamera scriptRef = Camera.main.GetComponent<scripts2BindWithCamera>();
		AudioSource.PlayClipAtPoint(scriptRef.clickSound,Camera.main.transform.position);
		loadPlayLevel(1);
	}

	void bindCmd(Button buton,int index){
		// Copying index into a local gives each lambda its own captured level number.
		int curreLevel = index;
		UnityEngine.Events.UnityAction listener = () => { 
			loadPlayLevel(curreLevel);			
		};		
		buton.onClick.AddListener(listener);
	}
	
	public int getStarSpriteof(string starNumber){
		// Returns the index of the first sprite whose name equals starNumber, or btnSprits.Length
		// when none matches, so callers need a sprite with that name.
		int index =0;
		for(; index < btnSprits.Length ; index++){			
			if(string.Compare(btnSprits[index].name,starNumber) == 0){
				break;
			}
		}
		return index;
	}
	void Start () {
		unlockPoints [0] = 0;
		unlockPoints [1] = 	0;
		unlockPoints [2] = 	4000;
		unlockPoints [3] = 	10000;
		unlockPoints [4] = 	12000;
		unlockPoints [5] = 	15000;
		unlockPoints [6] = 	20000;
		
		savePoints.loadLastTimeSaves ();
		btnSprits = Resources.LoadAll<Sprite>("unLockedLevelSprites");
		// Thresholds and sprites are loaded in every scene, but buttons are only wired in the
		// level-selection scene.
		if (Application.loadedLevelName == "levelSelectionScene") {
			unlockBtns();	
		}
		
	}	
	
	public static void unlocklevelBtn5(){
	}
	void unlockBtns(){
		Button temp;
		int validtyCheckPoint;		
		validtyCheckPoint = savePoints.levelsPoints[1];
		
		// For example, level 2 unlocks when level 1 has at least 4000 saved points; otherwise this
		// code adds no listener and leaves its sprite unchanged.
		if(validtyCheckPoint >= unlockPoints[2] ){
			temp = levBtn2;
			Image tempChildImg = temp.GetComponent<Image>();
			tempChildImg.sprite = btnSprits[getStarSpriteof("2")];				
			bindCmd(levBtn2,2);
		}
		validtyCheckPoint = savePoints.levelsPoints[2];
		
		if(validtyCheckPoint >= unlockPoints[3] ){
			temp = levBtn3;
			Image tempChildImg = temp.GetComponent<Image>();
			tempChildImg.sprite = btnSprits[getStarSpriteof("3")];	
			bindCmd(levBtn3,3);
		}
		validtyCheckPoint = savePoints.levelsPoints[3];
		
		if(validtyCheckPoint >= unlockPoints[4] ){
			temp = levBtn4;
			Image tempChildImg = temp.GetComponent<Image>();
			tempChildImg.sprite = btnSprits[getStarSpriteof("4")];
			bindCmd(levBtn4,4);
		}
		
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.garvoria.monkeyvsbanana.product1")) {
		//So in-app is ready and we have purchased this item
			temp = levBtn5;
			Image tempChildImg = temp.transform.GetComponent<Image>();
			tempChildImg.sprite = btnSprits[getStarSpriteof("5")];
			bindCmd(levBtn5,5);
		}else{
			UnityEngine.Events.UnityAction listener5 = () => { 			
				purchaseManager.buyLevel5();
			};		
			levBtn5.onClick.AddListener(listener5);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.garvoria.monkeyvsbanana.product2")) {
			temp = levBtn6;
			Image tempChildImg = temp.transform.GetComponent<Image>();
			tempChildImg.sprite = btnSprits[getStarSpriteof("6")];		
			bindCmd(levBtn6,6);
		} else{
			UnityEngine.Events.UnityAction listener6 = () => { 			
				purchaseManager.buyLevel6();
			};		
			levBtn6.onClick.AddListener(listener6);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.garvoria.monkeyvsbanana.product3")) {
			// A bought ad remover has its button moved 2000 units left rather than disabled.
			Vector3 tempHorPos = new Vector3(adRemoverPurchasebtn.transform.position.x-2000,
			                                 adRemoverPurchasebtn.transform.position.y,
			                                 0);
			adRemoverPurchasebtn.transform.position = tempHorPos;
		}else{
			adRemoverPurchasebtn.onClick.AddListener(() => purchaseManager.buyAdRemover());
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
