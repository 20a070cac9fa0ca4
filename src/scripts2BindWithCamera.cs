/*
 * Shows panel set 1 at start and switches panMang to set 3 when Escape, the Android back key, is
 * pressed; slotScript reads clickSound from this component on the main camera.
 */
using UnityEngine;

public class scripts2BindWithCamera: MonoBehaviour{
	
 
	public panelManager panMang;
	public AudioClip clickSound;
	 
	 
	private bool playonbuttonPress = false;
	 
 

	void Start () {
		panMang.managePanelsWithRespectTo(1);
 }
	 
	
	void  resetplayonbuttonPressFlag(){
	   playonbuttonPress= false;
	} 
	
 
	void Update () {
	
 
	// quit back btn control  in all scene defaultly
		if(Input.GetKeyDown(KeyCode.Escape)){
		
		panMang.managePanelsWithRespectTo(3);
		 
		}
		
	}
}
